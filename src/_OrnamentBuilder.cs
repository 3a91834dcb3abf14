/*
 * Like _SimpleTileBuilder it picks a random sprite, but it widens the tile's logical size and
 * pivots the tile at bottom centre.
 */
using System;
using UnityEngine;
using SELDELOR;

public class _OrnamentBuilder : _SimpleTileBuilder 
{
	public float minWidth;
	public float maxWidth;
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
				Vector2 _size = sprite.bounds.size;
				// Width is never below the sprite's: a 2 x 1 sprite with a roll of 3.5 gets size
				// (3.5, 1) and pivot (1.75, 0). The renderer itself is not scaled.
				_size.x = Mathf.Max(_size.x, UnityEngine.Random.Range(minWidth, maxWidth));
				Vector2 _pivot = default(Vector2);
				_pivot.x = _size.x * 0.5f;
				_pivot.y = 0;

				Debug.Log("size: " + _size +  "pivot: " + _pivot);
				tileScript.size = _size;
				tileScript.pivot = _pivot;
			}
		}
	}
}
