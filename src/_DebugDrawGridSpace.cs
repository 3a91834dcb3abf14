/*
 * Each frame draws two rectangles with one reused drawer: gridSpace's rect in the border colour,
 * then the viewport's rect in its own colour. Start creates gridSpace from gridCoords and the view
 * rect.
 */
using UnityEngine;

using Grids=SELDELOR;

public class _DebugDrawGridSpace : MonoBehaviour
{
	public _GridCoords gridCoords;
	public _GridMapViewPort viewPort;

	protected Grids.GridSpace gridSpace;

	public Color gridBorderColor = Color.yellow;
	public Color viewPortColor = Color.red;

	protected DebugDrawRect ddr = new DebugDrawRect ();

	void Start ()
	{
		gridSpace = gridCoords.IntersectedGridSpace (viewPort.ViewRect);
	}

	void Update ()
	{
		DrawGridArea ();
		DrawArea ();
	}

	void DrawGridArea ()
	{
		// Refreshed each frame so the drawn area follows a moving view rect.
		gridSpace.Grid = gridCoords.IntersectedGrid (viewPort.ViewRect);
		ddr.color = gridBorderColor;
		ddr.Rect = gridSpace.SpaceRect ();
		ddr.Draw ();
	}

	void DrawArea ()
	{
		ddr.color = viewPortColor;
		ddr.Rect = viewPort.ViewRect;
		ddr.Draw ();
	}
}
