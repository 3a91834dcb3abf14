/*
 * A tile whose rect comes from its transform position minus a pivot, with a stored size.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class _SideScrollingTile : MonoBehaviour, ITile
{
	public Vector2 size ;
	public Vector2 pivot ;
	Transform thisTransform;
	#region ITile implementaion
	public Rect Rect
	{
		get
		{ 
			// Position (5, 2), pivot (1, 0) and size (2, 3) give x 4..6, y 2..5. Awake must have
			// cached the transform first.
			Vector2 position = thisTransform.position;
			Rect rect =  Rect.zero;
			rect.position = position - pivot;
			rect.size = size;
			return rect;
		}
		set
		{ 
			// Only the rect's position is used: size is ignored and z becomes 0.
			thisTransform.position = value.position + pivot;
		} 
	}

	public int Index { get; set; }

	public GameObject Object 
	{ 
		get { return gameObject;} 
	}
	public void Attach(Transform parent)
	{
		if(parent != null)
		{
			transform.parent = parent;
		}
	}
	public void Dettach()
	{
		transform.parent = null;
	}

	void Awake()
	{
		thisTransform = transform;
	}
	#endregion
}
