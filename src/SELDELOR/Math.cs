/*
 * Float and integer helpers for approximate zero tests, random sign flips, range checks,
 * interpolation, order-independent clamping and digit extraction.
 */
using UnityEngine;

namespace SELDELOR
{
	public static class Math
	{
		#region extension

		public static bool Is0(this float value)
		{
			return Mathf.Approximately(value, 0);
		}

		public static bool IsNot0(this float value)
		{
			return !Mathf.Approximately(value, 0);
		}

		public static float RandomSign(this float value)
		{
			return (Extensions.RandomSign() * value);
		}
		#endregion

		#region others
		/// <summary>
		/// Bounds may come in either order, and both ends count as inside.
		/// </summary>
		public static bool IsBetween(float boundA, float boundB, float value)
		{
			if(boundA < boundB)
			{
				return value >= boundA && value <= boundB;
			}
			else
			{
				return value <= boundA && value >= boundB;
			}
		}
		/// <summary>
		/// Ratio is not clamped: Between(2, 10, 0.25) is 4, and a ratio of 1.5 gives 14.
		/// </summary>
		public static float Between(float min, float max, float ratio)
		{ 
			return min + (max - min) * ratio;
		}
		public static float Square(this float value) { return value*value; }
		public static float Clamp(float value, float boundery1, float boundery2)
		{
			float b1 = boundery1;
			float b2 = boundery2;
			if(boundery1 > boundery2)
			{	
				b1 = boundery2; b2 = boundery1;
			}
			return Mathf.Clamp(value, b1, b2);
		}
		/// <summary>
		/// Returns the digit at the given power of ten: GetDecimalDigit(4721, 2) is 4721 / 100 =
		/// 47, then 47 % 10 = 7. Negative values yield negative digits.
		/// </summary>
		public static int GetDecimalDigit(int value, int order)
		{
			return value / (int)Mathf.Pow(10, order) % 10;
		}
		#endregion

	}
}
