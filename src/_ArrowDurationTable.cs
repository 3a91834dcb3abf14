/*
 * Returns durations for horizontal sway, vertical sway and power, looked up by arrow level in
 * three arrays set in the inspector.
 */
using UnityEngine;

public class _ArrowDurationTable : MonoBehaviour
{
	public float[] HSwayDurations = {100};
	public float[] VSwayDurations = new float[0];
	public float[] PowerDurations = new float[0];

	public float GetHSwayDuration(int arrowLevel){
		return GetDuration(arrowLevel,HSwayDurations);
	}

	public float GetVSwayDuration(int arrowLevel){
		return GetDuration(arrowLevel,VSwayDurations);
	}

	public float GetPowerDuration(int arrowLevel){
		return GetDuration(arrowLevel,PowerDurations);
	}

	float GetDuration(int arrowLevel,float[] durations){
		float duration = 0;
		// Levels outside the array, negative ones included, return 0; e.g. with the default
		// HSwayDurations of {100}, level 0 gives 100 and level 1 gives 0.
		if(arrowLevel >=0 && arrowLevel < durations.Length){
			duration = durations[arrowLevel];
		}
		return duration;
	}


	void Start () {
		
	}
}
