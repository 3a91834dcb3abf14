/*
 * Each frame sets the sprite's sorting order to minus its world y, truncated to an int, so objects
 * lower on screen draw in front; e.g. y 3.7 gives -3 and y -2.5 gives 2.
 */
using UnityEngine;

public class _Y2Order : MonoBehaviour {
	
	private SpriteRenderer spriteRenderer;
    private Transform thisTransform;
	
	void Start () {
        thisTransform = transform;
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	void Update ()
    {
		if(spriteRenderer != null){
			spriteRenderer.sortingOrder = - (int)(thisTransform.position.y);
		}
	}
}
