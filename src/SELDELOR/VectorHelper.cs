/*
 * Angle conversions between 2D vectors and radians or degrees, built on Mathf.Atan2, Cos and Sin.
 */
using UnityEngine;
using System.Linq;

namespace SELDELOR
{
	public static class VectorHelper
	{
		/// <summary>
		/// Returns the unit vector at that angle counterclockwise from +x; 0 gives (1,0).
		/// </summary>
		public static Vector2 Normalized(float radians)
		{
			return new Vector2(Mathf.Cos(radians), Mathf.Sin(radians));
		}

		/// <summary>
		/// Atan2 yields a value from -180 to 180 degrees, and a zero vector gives 0.
		/// </summary>
		public static float AngleDegree(Vector2 p)
		{
			float radian = Mathf.Atan2(p.y, p.x);
			return radian * Mathf.Rad2Deg;
		}

		/// <summary>
		/// Subtracts raw angles without wrapping, so results span -360 to 360: from (0,-1) to
		/// (-1,0) gives 180 - (-90) = 270 rather than -90.
		/// </summary>
		public static float AngleDegree(Vector2 from, Vector2 to)
		{
			return AngleDegree(to) - AngleDegree(from);
		}

		public static float AngleRadians(Vector2 p)
		{
			return Mathf.Atan2(p.y, p.x);
		}

		public static float AngleRadians(Vector2 from, Vector2 to)
		{
			return AngleRadians(to) - AngleRadians(from);
		}

		public static void FlipX(ref Vector2 value)
		{
			value.x *= -1;
		}

		public static void FlipY(ref Vector2 value)
		{
			value.y *= -1;
		}

		public static void FlipX(ref Vector3 value)
		{
			value.x *= -1;
		}

		public static void FlipY(ref Vector3 value)
		{
			value.y *= -1;
		}
	}
}
