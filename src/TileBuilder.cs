/*
 * Base for components that set up a tile's GameObject for a given tile index.
 */
using UnityEngine;

public abstract class TileBuilder : MonoBehaviour 
{
	public abstract void Build(int index, GameObject o);
}
