/*
 * Exposes a single CurrentSelection; Select takes an object, DeSelect takes none.
 */
using UnityEngine;

public interface ISelectableGroup
{
	GameObject CurrentSelection { get; }
	void Select(GameObject o);
	void DeSelect();
}
