using UnityEngine;

// Draws a rect's four sides with Debug.DrawLine; one instance may be reused for several rects.
public class DebugDrawRect
{
	public Color color = Color.white;

	public Rect Rect { get; set; }

	public void Draw()
	{
		Rect r = Rect;
		Vector3 bottomLeft = new Vector3(r.xMin, r.yMin, 0);
		Vector3 topLeft = new Vector3(r.xMin, r.yMax, 0);
		Vector3 topRight = new Vector3(r.xMax, r.yMax, 0);
		Vector3 bottomRight = new Vector3(r.xMax, r.yMin, 0);
		Debug.DrawLine(bottomLeft, topLeft, color);
		Debug.DrawLine(topLeft, topRight, color);
		Debug.DrawLine(topRight, bottomRight, color);
		Debug.DrawLine(bottomRight, bottomLeft, color);
	}
}
