/*
 * When on, draws editor gizmo lines joining each consecutive pair of the points' vectors in one
 * colour; fewer than two points draws nothing.
 */
using UnityEngine;

public class _DrawGizmosPolyline2D : MonoBehaviour
{
	public _Vector2List points;
	public Color colorLine = Color.white;
	public bool on = true;

	void OnDrawGizmos ()
	{
		if (on) {
			if (points != null) {
				var xs = points.vectors;
				var count = xs.Count;
				if (count >= 2) {
					var last = xs [0];

					for (var i = 1; i < count; i++) {
						Gizmos.color = colorLine;
						Gizmos.DrawLine (last, xs [i]);
						last = xs [i];
					}
				}
			}
		}
	}

}
