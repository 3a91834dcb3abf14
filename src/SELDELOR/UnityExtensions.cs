using UnityEngine;

namespace SELDELOR
{
	public static class UnityExtensions
	{
		// The transform axis an object treats as its front.
		public enum Head
		{
			Right,
			Left,
			Up,
			Down
		}

		#region Camera
		// The world rect an orthographic camera sees, centred on its position.
		public static Rect OrthographicViewRect(this Camera camera)
		{
			float height = 2.0f * camera.orthographicSize;
			float width = height * camera.aspect;
			Vector3 center = camera.transform.position;
			return new Rect(center.x - width * 0.5f, center.y - height * 0.5f, width, height);
		}
		#endregion

		#region random
		public static Vector2 RandomPointOnCircleBorder(Vector2 center, float radius)
		{
			float radians = Random.Range(0.0f, 2.0f * Mathf.PI);
			return center + VectorHelper.Normalized(radians) * radius;
		}
		#endregion

		#region Transform
		// The head axis as a unit vector in world space.
		public static Vector2 GetHead(this Transform transform, Head head)
		{
			switch(head)
			{
			case Head.Left:
				return -transform.right;
			case Head.Up:
				return transform.up;
			case Head.Down:
				return -transform.up;
			default:
				return transform.right;
			}
		}

		// Turns the transform about z so that its head points along dir; a zero dir changes nothing.
		public static void SetHead(this Transform transform, Vector2 dir, Head head)
		{
			if(dir == Vector2.zero)
			{
				return;
			}
			float offset = 0.0f;
			switch(head)
			{
			case Head.Left:
				offset = 180.0f;
				break;
			case Head.Up:
				offset = 90.0f;
				break;
			case Head.Down:
				offset = -90.0f;
				break;
			}
			transform.rotation = Quaternion.Euler(0.0f, 0.0f, VectorHelper.AngleDegree(dir) - offset);
		}

		public static void SetPositionY(this Transform transform, float y)
		{
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
		}
		#endregion

		#region alpha
		public static void ChangeAlpha(this UnityEngine.UI.Image image, float alpha)
		{
			Color color = image.color;
			color.a = alpha;
			image.color = color;
		}

		public static void ChangeAlpha(this SpriteRenderer renderer, float alpha)
		{
			Color color = renderer.color;
			color.a = alpha;
			renderer.color = color;
		}
		#endregion

		#region GameObject
		public static float Distance(this GameObject o, GameObject other)
		{
			return Vector3.Distance(o.transform.position, other.transform.position);
		}

		public static float SqrDistance(this GameObject o, GameObject other)
		{
			return (o.transform.position - other.transform.position).sqrMagnitude;
		}
		#endregion
	}
}
