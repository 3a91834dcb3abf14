/*
 * In Awake, asks the creator for count new objects and adds each one to the collection; nothing
 * happens unless both are assigned. Because this runs in Awake, the collection is filled before
 * any Start runs.
 */
using UnityEngine;

public class _GameObjectBatchCreator : MonoBehaviour {
	public _GameObjectCollection collection;
	public _GameObjectCreator creator;
	public int count;

	// Use this for initialization
	void Awake ()
	{
		Create();	
	}

	protected virtual void Create(){

		if(creator != null && collection != null){
			for(int i = 0 ; i < count ; i++){
				GameObject g = creator.Create();
				collection.Add(g);
			}
		}
	}
}
