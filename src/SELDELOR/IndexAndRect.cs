/*
 * Maps integer cell indexes to equal-sized world rectangles and back, with one origin rectangle
 * serving as cell (0,0). Cell i starts at the origin position plus i times the cell width and
 * height; a point's cell is the floor of its offset divided by those sizes, so an offset of -0.5
 * cell widths lands in column -1.
 */
using UnityEngine;

namespace SELDELOR
{
    public class IndexAndRect
    {
        Rect originRect;

        public IndexAndRect()
        {

        }

        public IndexAndRect(Rect oRect)
        {
            originRect = oRect;
        }

        // [rect] is the Rect mapped by [i]
        public IndexAndRect(Index i, Rect rect)
        {
            originRect = rect;
            // The rect is stored first so FindRect can shift it by the negated index, making it
            // cell i: a 2x2 rect at (5,5) given as index (1,1) puts cell (0,0) at (3,3).
            originRect = FindRect(Index.Zero - i);
        }

        public Rect OriginRect
        {
            get
            {
                return originRect;
            }
            set
            {
                originRect = value;
            }
        }

        public Rect FindRect(Index i)
        {
            float x = originRect.x + i.x * originRect.width;
            float y = originRect.y + i.y * originRect.height;

            return new Rect(x, y, originRect.width, originRect.height);
        }

        // gets the rect containing the point
        public Rect FindRect(Vector2 point)
        {
            Index i = FindIndex(point);
            return FindRect(i);
        }

        // gets the center of the rect containing the point
        public Vector2 FindRectCenter(Vector2 point)
        {
            return FindRect(point).center;
        }


        // gets the center of the rect corresponding to the index
        public Vector2 FindRectCenter(Index i)
        {
            return FindRect(i).center;
        }

        public Index FindIndex(Vector2 point)
        {
            Vector2 offset = point - originRect.min;
            float x = 0;
            // A zero width or height maps every point to column or row 0 instead of dividing by
            // zero.
            if (originRect.width != 0)
            {
                x = offset.x / originRect.width;
            }
            float y = 0;
            if (originRect.height != 0)
            {
                y = offset.y / originRect.height;
            }
            return new Index(Mathf.FloorToInt(x), Mathf.FloorToInt(y));
        }
    }
}
