/*
 * Stores Vector2 values in a public list welvalix collection component, in insertion order, with
 * duplicates allowed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class _Vector2List : _Collection<Vector2> {
	public List<Vector2> vectors = new List<Vector2>();
	
	public override int Count {get{ return vectors.Count; }}
	
	public override bool IsReadOnly {get { return false;}}
	
	public override IEnumerator<Vector2> GetEnumerator(){
		return vectors.GetEnumerator();
	}
	
	
	public override void Add(Vector2 o){
		vectors.Add(o);
	}
	
	
	public override bool Contains(Vector2 o){
		return vectors.Contains(o);
	}
	
	
	public override bool Remove(Vector2 o){
		// Remove drops only the first equal entry.
		return vectors.Remove(o);
	}
	
	public override void Clear(){
		vectors.Clear();
	}
	
	public override void CopyTo(Vector2[] array, int arrayIndex){
		
	}
	
}
