using System.Collections.Generic;

namespace SELDELOR
{
	public static class Extensions
	{
		#region random
		public static float RandomSign()
		{
			return RandomBool() ? 1.0f : -1.0f;
		}

		public static bool RandomBool()
		{
			return UnityEngine.Random.Range(0, 2) == 0;
		}

		// One item at random; default for a null or empty array.
		public static T Random<T>(T[] items)
		{
			if(items == null || items.Length == 0)
			{
				return default(T);
			}
			return items[UnityEngine.Random.Range(0, items.Length)];
		}
		#endregion

		#region values
		// Inclusive, with the bounds in either order.
		public static bool IsBetween(this float value, float boundA, float boundB)
		{
			return Math.IsBetween(boundA, boundB, value);
		}

		public static int ToInt(this bool value)
		{
			return value ? 1 : 0;
		}

		public static bool ToBool(this int value)
		{
			return value != 0;
		}
		#endregion

		#region LinkedList
		public static bool IsEmpty<T>(this LinkedList<T> list)
		{
			return list.Count == 0;
		}

		// default(T) when the list is empty.
		public static T FirstValue<T>(this LinkedList<T> list)
		{
			return list.First != null ? list.First.Value : default(T);
		}

		// default(T) when the list is empty.
		public static T LastValue<T>(this LinkedList<T> list)
		{
			return list.Last != null ? list.Last.Value : default(T);
		}
		#endregion
	}
}
