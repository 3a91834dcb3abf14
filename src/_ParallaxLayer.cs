using UnityEngine;

public class _ParallaxLayer : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		mainCameraTransform = Camera.main.transform;
		lastCameraPos = mainCameraTransform.position;
	}

	// LateUpdate is called once per frame, after all Update 
	// calls have been done
	void LateUpdate()
	{

		if(mainCameraTransform != null)
		{
			Vector2 position = mainCameraTransform.position;
			Vector2 delta = position - lastCameraPos;
			if(position != lastCameraPos)
			{
				lastCameraPos = position;
				Vector3 rhs = -delta * scrollingRate;
				transform.position += rhs;
			}
		}
	}

	public float scrollingRate = 1.0f;
	Transform mainCameraTransform;
	Vector2 lastCameraPos = Vector2.zero;
}
