/*
 * Collects the leading stretch of a path that keeps one compass direction from a start cell. The
 * first point fixes the direction from the start; each later point must lie in that same direction
 * from the last accepted one, and a null point, an invalid direction or a change of direction ends
 * the scan. Directions are octants of angle, so an offset of (2,1) counts as UpperRight just as
 * (1,1) does.
 */
using System;
using System.Collections.Generic;

namespace SELDELOR
{
    public static class GridPath
    {
        //////////////////////////////////////////////////////////////////////////
        // returns the vertices from->dest which form a straight line in path
        //
        static ICollection<Index> resultStraightDestInPath = new List<Index>();
        public static ICollection<Index> StraightSubpath(ICollection<Index> path, Index from)
        {
            // One static list serves every call and is cleared here, so a caller keeping a result
            // past the next call must copy it.
            resultStraightDestInPath.Clear();

            Index dest = from;
            GridDirection? direction = null;

            foreach (Index current in path)
            {
                bool getSomeVertice = false;
                if (current != null)
                {
                    GridDirection currentDir = (current - dest).ToDirection();
                    if (currentDir.IsValid())
                    {
                        if (direction != null)
                        {
                            if (currentDir == direction)
                            {
                                dest = current;
                                getSomeVertice = true;

                                resultStraightDestInPath.Add(dest);
                            }
                        }
                        else
                        {
                            direction = currentDir;
                            dest = current;
                            getSomeVertice = true;

                            resultStraightDestInPath.Add(dest);
                        }
                    }
                }

                if (!getSomeVertice)
                {
                    break;
                }
            }

            return resultStraightDestInPath;
        }
    }
}
