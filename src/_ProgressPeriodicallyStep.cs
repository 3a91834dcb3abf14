/*
 * Once started, steps the progressor by step every interval seconds until the object is
 * deactivated or destroyed.
 */
using UnityEngine;
using System.Collections;

public class _ProgressPeriodicallyStep : MonoBehaviour {
	public _Progressor energyBar;
	public float interval;
	public int step;

	// Use this for initialization
	void Start () {
		// With no progressor assigned, the coroutine never starts.
		if(energyBar != null){
			StartCoroutine(Change());
		}
	}
	
	IEnumerator Change(){
		while(true){
			yield return new WaitForSeconds(interval);
			energyBar.Step(step);
		}
	}
}
