/*
 * Extension methods that find a point inside a Rect by ratio and move a Rect so one of its corners
 * lands on given coordinates, returning the moved copy.
 */
using UnityEngine;

namespace SELDELOR
{
	public static class RectExtension
	{
		/// <summary>
		/// Interpolates from the minimum corner: ratio (0,0) gives the minimum corner, (1,1) the
		/// maximum and (0.5,0.5) the center; ratios outside 0 to 1 give points outside.
		/// </summary>
		public static Vector2 PivotPoint(this Rect rect, Vector2 pivotRatio)
		{
			Vector2 result = rect.position;
			result.x += rect.width  * pivotRatio.x;
			result.y += rect.height * pivotRatio.y;
			return result;
		}

		/// <summary>
		/// Returns a copy translated so the chosen corner matches; width and height never change.
		/// </summary>
		public static Rect AlignMinXMinY(this Rect rect, float minX, float minY)
		{
			float dX = minX - rect.xMin;
			float dY = minY - rect.yMin;
			rect.x += dX;
			rect.y += dY;
			return rect;
		}

		public static Rect AlignMaxXMaxY(this Rect rect, float maxX, float maxY)
		{
			float dX = maxX - rect.xMax;
			float dY = maxY - rect.yMax;
			rect.x += dX;
			rect.y += dY;
			return rect;
		}

		public static Rect AlignMinXMaxY(this Rect rect, float minX, float maxY)
		{
			float dX = minX - rect.xMin;
			float dY = maxY - rect.yMax;
			rect.x += dX;
			rect.y += dY;
			return rect;
		}

		public static Rect AlignMaxXMinY(this Rect rect, float maxX, float minY)
		{
			float dX = maxX - rect.xMax;
			float dY = minY - rect.yMin;
			rect.x += dX;
			rect.y += dY;
			return rect;
		}
	}
}
