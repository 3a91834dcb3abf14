/*
 * Takes tile objects of one pool type from the _GamePool singleton, parents them and lets the
 * builder set them up. Delete detaches each tile and returns it to the pool.
 */
using System;
using UnityEngine;

public class _SideScrollingTileCreator : TileCreator 
{
	public _GamePool.Type tileType;
	public TileBuilder builder;
	#region implemented abstract members of TileCreator

	public override ITile New (int index, Transform parent)
	{
		ITile tile = null;
		GameObject tileObject = MonoSingleton< _GamePool>.Instance.New(tileType);
		// A null object from the pool makes New return null.
		if(tileObject != null)
		{ 
			tile = tileObject.GetComponent<_SideScrollingTile>();
			tile.Attach(parent);
			if(builder != null)
			{
				builder.Build(index, tileObject);
			}
		}
		return tile;
	}

	public override void Delete (ITile tile)
	{
		if(tile != null)
		{ 
			tile.Dettach();
			MonoSingleton< _GamePool>.Instance.Delete(tileType, tile.Object);
		}
	}

	#endregion
}
