/*
 * Static helpers that build, grow, move, sample and parse Unity Rects, where x and y are the
 * minimum corner and width and height extend from it. MakeRect turns a center and size into that
 * corner form, and RectFromBounds reuses it to flatten a 3D Bounds. The Inflate and extension
 * methods return changed copies, while the static Align methods write back through ref. The
 * random-point methods draw from UnityEngine.Random, so their output follows its global state.
 */
using UnityEngine;
using System;

namespace SELDELOR
{
    public static class RectHelper
    {
        /// <summary>
        /// Steps back half the size from the center, e.g. center (4,4) and size (2,6) give x 3, y
        /// 1, width 2, height 6.
        /// </summary>
        public static Rect MakeRect(Vector2 center, Vector2 size)
        {
            return new Rect(center.x - size.x * 0.5f, center.y - size.y * 0.5f, size.x, size.y);
        }

        /// <summary>
        /// Grows every side by n, so width and height gain 2n; (0,0,10,4) with n 1 becomes
        /// (-1,-1,12,6), and a negative n shrinks it. Rect is a struct, so the caller's value stays
        /// unchanged.
        /// </summary>
        public static Rect InflateRect(Rect rect, float n)
        {
            rect.x -= n;
            rect.y -= n;
            rect.width += n + n;
            rect.height += n + n;
            return rect;
        }

        /// <summary>
        /// Like InflateRect but only horizontal; y and height are kept.
        /// </summary>
        public static Rect InflateRectWidth(Rect rect, float n)
        {
            rect.x -= n;
            rect.width += n + n;
            return rect;
        }

        public static Rect Inflate(this Rect rect, float n)
        {
            return InflateRect(rect, n);
        }

        public static Rect InflateWidth(this Rect rect, float n)
        {
            return InflateRectWidth(rect, n);
        }

        public static Rect SetZero(this Rect rect)
        {
            rect.x = 0;
            rect.y = 0;
            rect.width = 0;
            rect.height = 0;
            return rect;
        }


        /// <summary>
        /// Picks a uniform point inside the area, with the float Random.Range over 0 to width and 0
        /// to height added to the minimum corner.
        /// </summary>
        public static Vector2 RandomPoint(this Rect rect)
        {
            Vector2 result;
            result.x = rect.x + UnityEngine.Random.Range(0, rect.width);
            result.y = rect.y + UnityEngine.Random.Range(0, rect.height);
            return result;
        }

		/// <summary>
		/// Picks a uniform point on the outline by walking a random distance along the perimeter
		/// from the minimum corner: bottom edge left to right, right edge upward, top edge right to
		/// left, then left edge downward. For a rect at (10,20) sized 4 by 2 the perimeter is 12;
		/// an offset of 5 lands in the second branch, giving (4,1) before the position is added and
		/// (14,21) after.
		/// </summary>
		public static Vector2 RandomPointOnBorder(this Rect rect)
		{
			Vector2 result;
			float perimeter = Perimeter(rect);
			float offset = UnityEngine.Random.Range(0f, perimeter);
			if (offset < rect.width) {
				result.x = offset;
				result.y = 0;
			} else if (offset < rect.width + rect.height) {
				result.x = rect.width;
				result.y = offset - rect.width;
			} else if (offset < rect.width + rect.width + rect.height) {
				result.x = rect.width + rect.width + rect.height - offset;
				result.y = rect.height;
			} else {
				result.x = 0;
                result.y = perimeter - offset;
			}
            // The branches work relative to the rect, so the minimum corner is added last.
            result += rect.position;
            return result;
		}

		public static float Perimeter(this Rect rect)
		{
			return (rect.width + rect.height) * 2;
		}

        /// <summary>
        /// Splits on the separators and parses the first four parts as x, y, width and height with
        /// float.Parse in the current culture; extra parts are ignored and no separators means
        /// splitting on whitespace. Fewer than four parts return null, and a parse failure or null
        /// input is logged and also returns null.
        /// </summary>
        public static Rect? FromString(string values, params char[] separators)
        {
            try
            {
                var vals = values.Split(separators);
                if (vals != null && vals.Length >= 4)
                {
                    return new Rect(
                        float.Parse(vals[0]),
                        float.Parse(vals[1]),
                        float.Parse(vals[2]),
                        float.Parse(vals[3])
                    );
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Moves the rect so its minimum corner sits at (minX, minY) with its size kept; xMin 3
        /// moved to minX 5 shifts x by 2. The next three methods do the same for the other corner
        /// pairs.
        /// </summary>
        public static void AlignMinXMinY(ref Rect rect, float minX, float minY)
        {
            float dX = minX - rect.xMin;
            float dY = minY - rect.yMin;
            rect.x += dX;
            rect.y += dY;
        }

        public static void AlignMaxXMaxY(ref Rect rect, float maxX, float maxY)
        {
            float dX = maxX - rect.xMax;
            float dY = maxY - rect.yMax;
            rect.x += dX;
            rect.y += dY;
        }

        public static void AlignMinXMaxY(ref Rect rect, float minX, float maxY)
        {
            float dX = minX - rect.xMin;
            float dY = maxY - rect.yMax;
            rect.x += dX;
            rect.y += dY;
        }

        public static void AlignMaxXMinY(ref Rect rect, float maxX, float minY)
        {
            float dX = maxX - rect.xMax;
            float dY = minY - rect.yMin;
            rect.x += dX;
            rect.y += dY;
        }

		public static Rect RectFromBounds(Bounds bounds)
		{
			return MakeRect(bounds.center, bounds.size);
	    }
    }
}
