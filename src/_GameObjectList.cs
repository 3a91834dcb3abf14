/*
 * Backs the game object collection with a public List, so its items can also be set in the
 * inspector. Enumeration follows the order of Add.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class _GameObjectList : _GameObjectCollection {
	/// <summary>
	/// The list accepts duplicates and null, and Remove drops only the first match.
	/// </summary>
	public List<GameObject> list = new List<GameObject>();
	
	public override int Count {get{ return list.Count; }}

	public override bool IsReadOnly {get { return false;}}

	public override IEnumerator<GameObject> GetEnumerator(){
		return list.GetEnumerator();
	}


	public override void Add(GameObject o){
		list.Add(o);
	}


	public override bool Contains(GameObject o){
		return list.Contains(o);
	}


	public override bool Remove(GameObject o){
		return list.Remove(o);
	}

	public override void Clear(){
		list.Clear();
	}

	public override void CopyTo(GameObject[] array, int arrayIndex){

	}
	
}
