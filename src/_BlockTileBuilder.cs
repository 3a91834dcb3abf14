/*
 * Sets up tiles from blocks of tile variants. The current block supplies each tile's sprite, size
 * and pivot until it is full; then another block is picked at random and reset.
 */
using System;
using UnityEngine;
public class _BlockTileBuilder : TileBuilder 
{
	public _TileBlock [] blocks;

	public string sortingLayerName;
	public int orderInLayer;

	_TileBlock curBlock;
	int lastBlockIndex;
	public override void Build(int index, GameObject tile)
	{
		_SideScrollingTile tileScript = tile.GetComponent< _SideScrollingTile>();
		SpriteRenderer renderer = tile.GetComponent<SpriteRenderer>();
		if(tileScript != null && renderer != null)
		{
			if(blocks.Length > 0)
			{ 

				tileScript.Index = index;

				// The first call starts with blocks[0] without a roll.
				if(null == curBlock)
				{
					curBlock = blocks[0];
					curBlock.Reset();
					lastBlockIndex = 0;
				}
				if(curBlock.Full())
				{ 
					int nextIndex = UnityEngine.Random.Range(0, blocks.Length);
					// With more than one block, the roll repeats until it differs from the last
					// block: with three blocks and a last index of 1, it ends on 0 or 2.
					while(blocks.Length > 1)
					{ 
						if(lastBlockIndex == nextIndex)
						{ 
							nextIndex = UnityEngine.Random.Range(0, blocks.Length);
						}
						else
						{ 
							break;
						}
					}
					Debug.Log("block i: " + nextIndex);
					curBlock = blocks[nextIndex];
					curBlock.Reset();
					lastBlockIndex = nextIndex;
				}
				_TileBlock.TileInfo tileInfo = curBlock.Tile(index);
				if(tileInfo.sprite != null)
				{ 
					renderer.sprite = tileInfo.sprite;
					renderer.sortingLayerName = sortingLayerName;
					renderer.sortingOrder = orderInLayer;
					tileScript.size = tileInfo.size;
					tileScript.pivot = tileInfo.pivot;
				}
				else
				{ 
					Debug.LogError("tileInfo.sprite is null. index: " + index);
				}
			}
		}
	}
}
