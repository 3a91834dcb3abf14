/*
 * Fixes the collection base to GameObject items, so creators, layouts and actions can share one
 * type.
 */
using UnityEngine;

public abstract class _GameObjectCollection : _Collection<GameObject>
{

}
