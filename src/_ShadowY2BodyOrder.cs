/*
 * Copies the shadow's sorting order onto the body every frame, so the two draw at the same depth.
 */
using UnityEngine;

public class _ShadowY2BodyOrder : MonoBehaviour {

	public GameObject body;
	public GameObject shadow;

	private SpriteRenderer bodySR;
	private SpriteRenderer shadowSR;

	// Use this for initialization
	void Start () {
		bodySR = body.GetComponent<SpriteRenderer>();
		shadowSR = shadow.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		// This runs in LateUpdate, after Update scripts have run, so the body picks up any order
		// the shadow received in this frame's Update.
		if(bodySR != null && shadowSR != null){
			bodySR.sortingOrder = shadowSR.sortingOrder;
		}
	}
}
