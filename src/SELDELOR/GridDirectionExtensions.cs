using System;
using System.Collections.Generic;

namespace SELDELOR
{
    public static class GridDirectionExtensions
    {
        // is this gridDirection valid
        public static bool IsValid(this GridDirection direction)
        {
            return (int)direction > -1 && (int)direction < Index.NEIGHBOUR_COUNT;
        }

        // gets the opposite gridDirection
        public static GridDirection Opposite(this GridDirection direction)
        {
            int opposite = (int)direction + 4;
            opposite %= Index.NEIGHBOUR_COUNT;
            return (GridDirection)opposite;
        }

        // gets a list of directions forming a direct path from src to dest( you may turn clockwise or counterclock wise 
        // to get a path from src to dest, pth gets the one with less turns ). The return value clockwise indicates whether
        // the list contains the directions for you to turn clockwise to reach dest, for example if src = Left and dest = 
        // Lower, the clockwise return value would be false, the returned path list would contain Left, LowerLeft, Lower
        public static IList<GridDirection> TurnTo(this GridDirection src, GridDirection dest, out bool clockwise)
        {
            List<GridDirection> path = new List<GridDirection>();
            int num = Index.NEIGHBOUR_COUNT;
            int diff = (int)src - (int)dest;
            diff = diff < 0 ? diff + num : diff;
            clockwise = diff >= 4;
            int turn = clockwise ? 1 : num - 1;
            int i = (int)src;
            while (i != (int)dest)
            {
                path.Add((GridDirection)i);
                i = (i + turn) % num;
            }
            path.Add(dest);
            return path;
        }

        // overload without clockwise
        public static IList<GridDirection> TurnTo(this GridDirection src, GridDirection dest)
        {
            bool clockwise;
            return TurnTo(src, dest, out clockwise);
        }

        // gets angle
        public static float ToAngle(this Index i)
        {
            float angle = UnityEngine.Mathf.Atan2(i.y, i.x);

            angle = (angle * UnityEngine.Mathf.Rad2Deg + 360.0f) % 360.0f;
            return angle;
        }

        // gets direction from offset
        public static GridDirection ToDirection(this Index i)
        {
            float angle = ToAngle(i);
            GridDirection direction = GridDirection.None;

            if (angle.IsBetween(157.5f, 202.5f))
            {
                direction = GridDirection.Left;
            }
            else if (angle.IsBetween(112.5f, 157.5f))
            {
                direction = GridDirection.UpperLeft;
            }
            else if (angle.IsBetween(67.5f, 112.5f))
            {
                direction = GridDirection.Upper;
            }
            else if (angle.IsBetween(22.5f, 67.5f))
            {
                direction = GridDirection.UpperRight;
            }
            else if (angle.IsBetween(0, 22.5f) || angle.IsBetween(337.5f, 360))
            {
                direction = GridDirection.Right;
            }
            else if (angle.IsBetween(292.5f, 337.5f))
            {
                direction = GridDirection.LowerRight;
            }
            else if (angle.IsBetween(247.5f, 292.5f))
            {
                direction = GridDirection.Lower;
            }
            else if (angle.IsBetween(202.5f, 247.5f))
            {
                direction = GridDirection.LowerLeft;
            }

            return direction;
        }

        // gets index in the orientation
        public static Index OrientedIndex(this Index i, GridDirection orientation)
        {
            Index ret = null;
            if (i != null)
            {
                Index offset = orientation.ToIndex();
                if (offset != null)
                {
                    ret = i + offset;
                }
            }
            return ret;
        }

        public static Index ToIndex(this GridDirection direction)
        {
            switch (direction)
            {
                case GridDirection.Left:
                    return Index.Zero.Left();

                case GridDirection.UpperLeft:
                    return Index.Zero.UpperLeft();

                case GridDirection.Upper:
                    return Index.Zero.Upper();

                case GridDirection.UpperRight:
                    return Index.Zero.UpperRight();

                case GridDirection.Right:
                    return Index.Zero.Right();

                case GridDirection.LowerRight:
                    return Index.Zero.LowerRight();

                case GridDirection.Lower:
                    return Index.Zero.Lower();

                case GridDirection.LowerLeft:
                    return Index.Zero.LowerLeft();
                    
            }
            return null;
        }
    }
}
