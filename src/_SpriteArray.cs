/*
 * Holds a list of sprites on a game object so other components, such as the ornament center, can
 * read it.
 */
using UnityEngine;

public class _SpriteArray : MonoBehaviour {
	public Sprite[] sprites;
}
