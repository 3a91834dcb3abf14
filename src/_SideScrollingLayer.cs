/*
 * Keeps a row of tiles covering the main camera's view and places each new tile against its
 * neighbour on the baseline y. Each frame, Prepare re-reads the outermost tiles' edges and
 * indices, and off-view tiles go back to the creator. New tiles are then requested leftward with
 * index first - 1 and rightward with last + 1 until both view edges are covered.
 */
using UnityEngine;
using System.Collections.Generic;
using SELDELOR;

public class _SideScrollingLayer : MonoBehaviour 
{
	public TileCreator creator;
	public int y = 100;
	LinkedList<ITile> tiles = new LinkedList<ITile>();
	void Start () 
	{
	
	}
	float firstTileLeft;
	float firstTileRight;
	float lastTileRight;
	float lastTileLeft;
	int firstTileIndex;
	int lastTileIndex;

	ITile leftMostTile;
	ITile rightMostTile;
	Rect viewRect;
	// Update is called once per frame
	void Update () 
	{
		Prepare();
		UpdateTiles();
	}

	void UpdateTiles()
	{
		TearDownTiles(viewRect);
		TileLeftward(viewRect);
		TileRightward(viewRect);
	}
	/// <summary>
	/// With an empty list all edges and indices are zero, so a view straddling x = 0 gets tile -1
	/// aligned at x = 0 leftward and tile 1 aligned at x = 0 rightward.
	/// </summary>
	bool Prepare()
	{
		bool readyFlag = false;
		firstTileLeft = 0;
		firstTileRight = 0;
		lastTileRight = 0;
		lastTileLeft = 0;
		firstTileIndex = 0;
		lastTileIndex = 0;
		viewRect = Camera.main.OrthographicViewRect();
		
		if(tiles.IsEmpty())
		{
			leftMostTile = rightMostTile = null;
		}
		else
		{ 
			leftMostTile = tiles.FirstValue();
			rightMostTile = tiles.LastValue();
	
			Rect rect = leftMostTile.Rect;
			firstTileIndex = leftMostTile.Index;
			firstTileLeft = rect.xMin;
			firstTileRight = rect.xMax;

			rect = rightMostTile.Rect;
			lastTileIndex = rightMostTile.Index;
			lastTileLeft = rect.xMin;
			lastTileRight = rect.xMax;
			readyFlag = true;
		}
		return readyFlag;
	}
	void TileLeftward(Rect viewRect)
	{
		// The test is strict here, so a tile ending exactly on the view edge is enough.
		while(firstTileLeft > viewRect.xMin)
		{
			ITile newTile = NewTile(firstTileIndex - 1);
			if(newTile != null)
			{
				#region set rect
				// Assigns the rect that RectExtension.AlignMaxXMinY builds from the current left
				// edge and y. For a _SideScrollingTile, the setter moves the transform and keeps
				// the size, and AddFirstTile then reads the new edges.
				newTile.Rect = RectExtension.AlignMaxXMinY(newTile.Rect, firstTileLeft, y);
				#endregion

				AddFirstTile(newTile);
			}
		}
	}
	void TileRightward(Rect viewRect)
	{
		while(lastTileRight < viewRect.xMax)
		{	
			ITile newTile = NewTile(lastTileIndex + 1);
			if(newTile != null)
			{
				#region set rect
				newTile.Rect = RectExtension.AlignMinXMinY(newTile.Rect, lastTileRight, y);
				#endregion
				AddLastTile(newTile);
			}
		}
	}
	void TearDownTiles(Rect viewRect)
	{
		while(firstTileRight <= viewRect.xMin && !tiles.IsEmpty())
		{
			RemoveFirstTile();
		}
		while(lastTileLeft >= viewRect.xMax && !tiles.IsEmpty())
		{
			RemoveLastTile();
		}
	}
	void AddFirstTile(ITile tile)
	{
		firstTileRight = tile.Rect.xMax;
		firstTileLeft = tile.Rect.xMin;
		firstTileIndex = tile.Index;
		tiles.AddFirst(tile);
	}
	void AddLastTile(ITile tile)
	{
		lastTileLeft = tile.Rect.xMin;
		lastTileRight = tile.Rect.xMax;
		lastTileIndex= tile.Index;
		tiles.AddLast(tile);
	}

	void RemoveFirstTile()
	{
		// When no tile is left to read, the first-tile edges collapse to the removed tile's right
		// edge and its index is kept for numbering the next tile.
		firstTileLeft = firstTileRight;
		ITile firstTile = tiles.FirstValue();
		DeleteTile(firstTile);
		tiles.RemoveFirst();
		firstTile = tiles.FirstValue();
		if(firstTile != null)
		{ 
			firstTileLeft = firstTile.Rect.xMin;
			firstTileRight = firstTile.Rect.xMax;
			firstTileIndex = firstTile.Index;
		}
	}
	void RemoveLastTile()
	{
		lastTileRight = lastTileLeft;
		ITile lastTile = tiles.LastValue();
		DeleteTile(lastTile);
		tiles.RemoveLast();
		lastTile = tiles.LastValue();
		if(lastTile != null)
		{ 
			lastTileLeft = lastTile.Rect.xMin;
			lastTileRight = lastTile.Rect.xMax;
			lastTileIndex = lastTile.Index;
		}
	}

	ITile NewTile(int index)
	{
		return creator.New(index, transform);
	}

	void DeleteTile(ITile tile)
	{
		creator.Delete(tile);
	}
}
