/*
 * Spawns a shadow from prefabShadow welvalix child of this sprite. Every late update it copies the
 * current sprite onto the shadow, tints it and moves it to its own sorting layer and order. It
 * also keeps the shadow offset from the body by offset in world x and y.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class _TopDownShadow2D : MonoBehaviour
{
	public GameObject prefabShadow;
	public Vector2 offset;
	public Color color = Color.white;
	public string shadowSortingLayerName = "Shadow";
	public int shadowOrderInLayer = 0;
	
	private GameObject shadow;
	private SpriteRenderer thisSpriteRnder;
	private SpriteRenderer shadowSpriteRnder;
	private Transform shadowTransform;
	private Transform thisTransform;
	
	// Use this for initialization
	void Start () {
		thisSpriteRnder = GetComponent<SpriteRenderer>();
		thisTransform = transform;
		shadow = CreateShadow();
		if(shadow){
			shadowSpriteRnder = shadow.GetComponent<SpriteRenderer>();
			shadowTransform = shadow.transform;
		}
	}
	
	GameObject CreateShadow(){
		// The shadow is parented to this transform, so it follows the body, and UpdatePosition
		// sets the offset again each frame.
		return Instantiate<GameObject>(prefabShadow, thisTransform.position, thisTransform.rotation,thisTransform);
	}
	
	void UpdatePosition(){
		shadowTransform.position = thisTransform.position + new Vector3(offset.x,offset.y,0);
	}

	void UpdateSprite(){
		shadowSpriteRnder.sprite = thisSpriteRnder.sprite;
		// Reading Renderer.material gives this renderer its own material copy, so the tint does
		// not change other objects.
		shadowSpriteRnder.material.color = color;
		shadowSpriteRnder.sortingLayerName = shadowSortingLayerName;
		shadowSpriteRnder.sortingOrder = shadowOrderInLayer;
	}
	
	void LateUpdate(){
		if(shadow != null){
			UpdatePosition();
			UpdateSprite();
		}
	}
}
