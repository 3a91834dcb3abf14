using UnityEngine;
using HutongGames.PlayMaker;

public static partial class PlayMakerHelper
{
	// The FSM's object variable of that name as T; null when the variable is missing or holds no T.
	public static T GetFsmObject<T>(this Fsm fsm, string variableName) where T : Object
	{
		T retObj = null;
		if(fsm != null)
		{
			var objVar = fsm.Variables.GetFsmObject(variableName);
			if(objVar != null)
			{
				retObj = objVar.Value as T;
			}
		}
		return retObj;
	}

	public static void SetFsmObject<T>(this Fsm fsm, string variableName, T value) where T : Object
	{
		if(fsm != null)
		{
			var objVar = fsm.Variables.GetFsmObject(variableName);
			if(objVar != null)
			{
				objVar.Value = value;
			}
		}
	}
}
