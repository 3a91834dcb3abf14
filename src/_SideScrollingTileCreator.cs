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
		GameObject gameObject = MonoSingleton< _GamePool>.Instance.New(tileType);
		if(gameObject != null)
		{ 
			tile = gameObject.GetComponent<_SideScrollingTile>();
			tile.Attach(parent);
			if(builder != null)
			{
				builder.Build(index, gameObject);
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
