/*
 * Chooses a value by weight: a roll in 0..1 is tested against bands laid end to end, each as wide
 * as one entry's proportion.
 */
using System;
using UnityEngine;
using SELDELOR;

public class ProportionalRandomizer<T>
{
	public ProportionalRandomizer()
	{ 
		
	}
	public interface IProportion
	{ 
		T Type();
		float Proportion();
	}
	public virtual T Gen(T defaultType, IProportion [] proportions)
	{ 
		T result = defaultType;
		float rand = UnityEngine.Random.Range(0f, 1.0f);
		float previousBound = 0;
		for(int i = 0; i < proportions.Length; i++)
		{
			// Proportions 0.2 and 0.5 give bands 0..0.2 and 0.2..0.7, so a roll of 0.9 matches
			// neither and defaultType is returned.
			float bound = previousBound + proportions[i].Proportion();
			if(rand.IsBetween(previousBound, bound))
			{ 
				result = proportions[i].Type();
			}
			previousBound = bound;
		}
		return result;
	}

}
