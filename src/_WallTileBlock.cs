/*
 * A block whose run opens and closes with fixed variants, plus a separate fixed variant for tile
 * index -1.
 */
using System;
using UnityEngine;
public class _WallTileBlock : _TileBlock
{
	public int startTileIndex;
	public int firstTileIndex;
	public int lastTileIndex;


	public override TileInfo Tile(int index)
	{ 
		TileInfo tileInfo = default(TileInfo);
		if(tiles.Length > 0)
		{ 
			// Checks go in order: with count 4, calls 0 and 3 use the first and last variants and
			// calls 1 and 2 are random, and with count 1 the first variant wins. Unlike the base,
			// this never checks Full.
			if(index == -1 && startTileIndex < tiles.Length)
			{
				tileInfo = tiles[startTileIndex];
			}
			else if(curCount == 0 && firstTileIndex < tiles.Length)
			{ 
				tileInfo = tiles[firstTileIndex];
				Debug.Log("firstTileIndex : " + tileInfo.sprite.name);

			}
			else if(count == (curCount + 1) && lastTileIndex < tiles.Length)
			{ 
				tileInfo = tiles[lastTileIndex];
			}
			else
			{ 
				int i = UnityEngine.Random.Range(0, tiles.Length);
				tileInfo = tiles[i];
			}
		}
		curCount++;
		return tileInfo;
	}
}
