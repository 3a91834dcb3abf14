/*
 * Base for components that supply ITiles by index under a parent and take them back.
 */
using UnityEngine;

public abstract class TileCreator : MonoBehaviour 
{
	public abstract ITile New(int index, Transform parent);
	public abstract void Delete(ITile tile);
}
