/*
 * Keeps one selected object at a time. Selecting another object first tells the previous object's
 * IGroupItem to deselect, then tells the new one's to select. Selecting the current object again
 * does nothing. Objects without an IGroupItem are still tracked as the selection.
 */
using UnityEngine;


public class _SimpleGroup : MonoBehaviour,ISelectableGroup
{
	public virtual GameObject CurrentSelection { get;protected set; }

	void Start(){
		
	}
	
	public virtual void Select (GameObject o)
	{
		if(CurrentSelection != o){
			SetDeselect(CurrentSelection);
			SetSelect(o);
			CurrentSelection = o;
		}
	}
	
	public virtual void DeSelect ()
	{
		SetDeselect(CurrentSelection);
		CurrentSelection = null;
	}

	protected virtual void SetSelect (GameObject o){
		if(o != null){
			IGroupItem gi = o.GetComponent<IGroupItem>();
			if(gi != null){
				gi.Select();
			}
		}
	}

	protected virtual void SetDeselect (GameObject o){
		if(o != null){
			IGroupItem gi = o.GetComponent<IGroupItem>();
			if(gi != null){
				gi.Deselect();
			}
		}
	}
}
