/*
 * Supplies random tile variants for a run whose length Reset rolls.
 */
using System;
using UnityEngine;
public class _TileBlock : MonoBehaviour
{
	[System.Serializable]
	public struct TileInfo
	{ 
		public Sprite sprite;
		public Vector2 size;
		public Vector2 pivot;
	};
	public int maxCount = 0;
	public int minCount = 1;
	public TileInfo [] tiles;
	protected int count = 0;
	protected int curCount = 0;


	public virtual bool Full() { return curCount >= count; }
	public virtual TileInfo Tile(int index)
	{ 
		TileInfo tileInfo = default(TileInfo);
		if(!Full() && tiles.Length > 0)
		{ 
			int i = UnityEngine.Random.Range(0, tiles.Length);
			tileInfo = tiles[i];
		}
		else
		{ 
			Debug.LogError("count: " + count + ", index: " + index + ", curCount: " + curCount);
		}
		curCount++;
		return tileInfo;
	}
	public virtual void Reset() 
	{
		// Range's int max is exclusive, hence the +1: min 3 and max 5 give 3 to 5. The floor of 1
		// keeps a block from being empty after Reset; before any Reset, count is 0 and the block
		// is already full.
		count = Mathf.Max(1, UnityEngine.Random.Range(minCount, maxCount + 1));
		curCount = 0;	
	}
}
