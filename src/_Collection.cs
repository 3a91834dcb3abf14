/*
 * An abstract component base that implements ICollection<T>, so a collection can sit on a game
 * object. Subclasses supply the storage and every member.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public abstract class _Collection<T> : MonoBehaviour , ICollection<T>
{
	public abstract int Count{get;}
	public abstract bool IsReadOnly{get;}
	
	public abstract IEnumerator<T> GetEnumerator();
	
	/// <summary>
	/// The non-generic enumerator forwards to the generic one, so foreach over either interface
	/// sees the same items.
	/// </summary>
	IEnumerator IEnumerable.GetEnumerator()  
	{  
		return GetEnumerator(); 
	}


		
	public abstract void Add (T o);
	
	public abstract bool Contains (T o);

	
	public abstract bool Remove (T o);

	public abstract void Clear ();
	

	public abstract void CopyTo (T[] array,int arrayIndex);

}
