/*
 * Gives a tile a random sprite from the list, the configured sorting settings, and the sprite's
 * own size and pivot.
 */
using System;
using UnityEngine;

public class _SimpleTileBuilder : TileBuilder 
{
	public Sprite [] sprites;
	public string sortingLayerName;
	public int orderInLayer;
	public override void Build(int index, GameObject tile)
	{
		_SideScrollingTile tileScript = tile.GetComponent< _SideScrollingTile>();
		SpriteRenderer renderer = tile.GetComponent<SpriteRenderer>();
		if(tileScript != null && renderer != null)
		{
			if(sprites.Length > 0)
			{ 
				tileScript.Index = index;
				Sprite sprite = sprites[UnityEngine.Random.Range(0, sprites.Length)];
				renderer.sprite = sprite;
				renderer.sortingLayerName = sortingLayerName;
				renderer.sortingOrder = orderInLayer;
				tileScript.size = sprite.bounds.size;
				// Sprite pivots are in pixels, so dividing by pixels per unit gives world units:
				// pivot (32, 0) at 64 gives (0.5, 0).
				tileScript.pivot = sprite.pivot / sprite.pixelsPerUnit;
			}
		}
	}
}
