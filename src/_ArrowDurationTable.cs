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
		return GetSpeed(arrowLevel,HSwayDurations);
	}

	public float GetVSwayDuration(int arrowLevel){
		return GetSpeed(arrowLevel,VSwayDurations);
	}

	public float GetPowerDuration(int arrowLevel){
		return GetSpeed(arrowLevel,PowerDurations);
	}

	float GetSpeed(int arrowLevel,float[] speeds){
		float speed = 0;
		// Levels outside the array, negative ones included, return 0; e.g. with the default
		// HSwayDurations of {100}, level 0 gives 100 and level 1 gives 0.
		if(arrowLevel >=0 && arrowLevel < speeds.Length){
			speed = speeds[arrowLevel];
		}
		return speed;
	}


	void Start () {
		
	}
}
