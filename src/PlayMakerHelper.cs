/*
 * Extension methods that find PlayMaker FSMs on a GameObject, send events to them at once or after
 * a delay, and read or write named FSM variables, with null checks that turn a missing object or
 * FSM into a no-op or a null result. Lookups by name scan all PlayMakerFSM components and take the
 * first whose FsmName matches. Lookups without a name use the first PlayMakerFSM component. The
 * GameObject and PlayMakerFSM setters resolve an Fsm and then forward to the Fsm-based setters.
 */
using UnityEngine;
using HutongGames;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

public static partial class PlayMakerHelper
{
	/// <summary>
	/// Only the first PlayMakerFSM on o receives the event; other FSMs on the same object are not
	/// reached.
	/// </summary>
	public static void SendFsmEventSafely(this GameObject o,string fsmEventStr)
	{
		if(o != null)
		{
			var fsmControl = o.GetComponent<PlayMakerFSM>();
			if(fsmControl != null)
				fsmControl.Fsm.Event(fsmEventStr);
		}
	}

	/// <summary>
	/// The event name is turned into an FsmEvent with FsmEvent.GetFsmEvent before DelayedEvent
	/// schedules it.
	/// </summary>
	public static void SendFsmDelayedEventSafely(this GameObject o,string fsmEventStr, float delay)
	{
		if(o != null)
		{
			var fsmControl = o.GetComponent<PlayMakerFSM>();
			if(fsmControl != null)
				fsmControl.Fsm.DelayedEvent(FsmEvent.GetFsmEvent(fsmEventStr), delay);
		}
	}

	public static void SendFsmEventSafely(this GameObject o,FsmEvent fsmEvent)
	{
		if(o != null)
		{
			var fsmControl = o.GetComponent<PlayMakerFSM>();
			if(fsmControl != null)
				fsmControl.Fsm.Event(fsmEvent);
		}
	}

	public static void SendFsmDelayedEventSafely(this GameObject o,FsmEvent fsmEvent, float delay)
	{
		if(o != null)
		{
			var fsmControl = o.GetComponent<PlayMakerFSM>();
			if(fsmControl != null)
				fsmControl.Fsm.DelayedEvent(fsmEvent, delay);
		}
	}

	/// <summary>
	/// Overloads that take fsmName go through GetFsmSafely(name), so nothing is sent when no FSM on
	/// o has that name.
	/// </summary>
	public static void SendFsmEventSafely(this GameObject o,string fsmName, string fsmEventStr)
	{
		if(o != null)
		{
			Fsm fsm = o.GetFsmSafely(fsmName);
			if(fsm != null)
				fsm.Event(fsmEventStr);
		}
	}
	
	public static void SendFsmDelayedEventSafely(this GameObject o,string fsmName, string fsmEventStr, float delay)
	{
		if(o != null)
		{
			Fsm fsm = o.GetFsmSafely(fsmName);
			if(fsm != null)
				fsm.DelayedEvent(FsmEvent.GetFsmEvent(fsmEventStr), delay);
		}
	}
	
	public static void SendFsmEventSafely(this GameObject o,string fsmName, FsmEvent fsmEvent)
	{
		if(o != null)
		{
			Fsm fsm = o.GetFsmSafely(fsmName);
			if(fsm != null)
				fsm.Event(fsmEvent);
		}
	}
	
	public static void SendFsmDelayedEventSafely(this GameObject o,string fsmName, FsmEvent fsmEvent, float delay)
	{
		if(o != null)
		{
			Fsm fsm = o.GetFsmSafely(fsmName);
			if(fsm != null)
				fsm.DelayedEvent(fsmEvent, delay);
		}
	}
	
	/// <summary>
	/// Unlike SendFsmEventSafely, every PlayMakerFSM component on o gets the event, and entries
	/// that compare equal to null are skipped.
	/// </summary>
	public static void SendAllFsmEventSafely(this GameObject o,FsmEvent fsmEvent)
	{
		if(o != null)
		{
			var fsms = o.GetComponents<PlayMakerFSM>();
			for(int i = 0; i < fsms.Length; ++i)
			{
				if(fsms[i] != null)
				{
					fsms[i].Fsm.Event(fsmEvent);
				}
			}
		}
	}
	
	/// <summary>
	/// Each FSM schedules its own delayed copy of the event with the same delay.
	/// </summary>
	public static void SendAllFsmDelayedEventSafely(this GameObject o,FsmEvent fsmEvent, float delay)
	{
		if(o != null)
		{
			var fsms = o.GetComponents<PlayMakerFSM>();
			for(int i = 0; i < fsms.Length; ++i)
			{
				if(fsms[i] != null)
				{
					fsms[i].Fsm.DelayedEvent(fsmEvent, delay);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the Fsm of the first PlayMakerFSM component, or null when o or the component is
	/// missing.
	/// </summary>
	public static Fsm GetFsmSafely(this GameObject o)
	{
		Fsm retFsm = null;
		if(o != null)
		{
			PlayMakerFSM fsmCom = o.GetComponent<PlayMakerFSM>();
			if(fsmCom != null)
				retFsm = fsmCom.Fsm;
		}
		return retFsm;
	}

	/// <summary>
	/// Matches FsmName with ordinal, case-sensitive equality and stops at the first hit. With
	/// duplicate names the earlier component wins, and no match returns null.
	/// </summary>
	public static Fsm GetFsmSafely(this GameObject o, string name)
	{
		Fsm retFsm = null;
		if(o != null)
		{
			PlayMakerFSM[] fsms = o.GetComponents<PlayMakerFSM>();
			foreach(var fsm in fsms)
			{
				if(name == fsm.FsmName)
				{
					retFsm = fsm.Fsm;
					break;
				}
			}
		}
		return retFsm;
	}

	/// <summary>
	/// Same lookups as GetFsmSafely, but they return the component itself rather than its Fsm.
	/// </summary>
	public static PlayMakerFSM GetFsmComponentSafely(this GameObject o)
	{
		PlayMakerFSM fsm = null;
		if(o != null)
		{
			fsm = o.GetComponent<PlayMakerFSM>();
		}
		return fsm;
	}
	
	public static PlayMakerFSM GetFsmComponentSafely(this GameObject o, string name)
	{
		PlayMakerFSM retFsm = null;
		if(o != null)
		{
			PlayMakerFSM[] fsms = o.GetComponents<PlayMakerFSM>();
			foreach(var fsm in fsms)
			{
				if(name == fsm.FsmName)
				{
					retFsm = fsm;
					break;
				}
			}
		}
		return retFsm;
	}

	/// <summary>
	/// Reads the named FsmObject from the first FSM's variables, and returns null when o has no
	/// FSM.
	/// </summary>
	public static FsmObject GetFsmObject(this GameObject o,string variableName)
	{
		FsmObject retObj = null;
		var fsm = o.GetFsmSafely();
		if(fsm != null)
		{
			retObj = fsm.Variables.GetFsmObject(variableName);
		}
		return retObj;
	}

	public static FsmObject GetFsmObject(this GameObject o,string fsmName,string variableName)
	{
		FsmObject retObj = null;
		var fsm = o.GetFsmSafely(fsmName);
		if(fsm != null)
		{
			retObj = fsm.Variables.GetFsmObject(variableName);
		}
		return retObj;
	}

	/// <summary>
	/// The typed versions read through fsm.GetFsmObject&lt;T&gt;, where T is a UnityEngine.Object,
	/// and return null when no FSM is found.
	/// </summary>
	public static T GetFsmObject<T>(this GameObject o,string variableName) where T : Object
	{
		T retObj = null;
		var fsm = o.GetFsmSafely();
		if(fsm != null)
		{
			retObj = fsm.GetFsmObject<T>(variableName);
		}
		return retObj;
	}

	public static T GetFsmObject<T>(this GameObject o,string fsmName,string variableName) where T : Object
	{
		T retObj = null;
		var fsm = o.GetFsmSafely(fsmName);
		if(fsm != null)
		{
			retObj = fsm.GetFsmObject<T>(variableName);
		}
		return retObj;
	}

	/// <summary>
	/// Clears the named object variable by storing null through SetFsmObject&lt;T&gt;.
	/// </summary>
	public static void ResetFsmObject<T>(this Fsm fsm, string variableName) where T : Object
	{
		fsm.SetFsmObject<T>(variableName, null);
	}

	/// <summary>
	/// The GameObject and PlayMakerFSM overloads end in these Fsm setters. A null fsm does nothing,
	/// and a variable lookup that yields null is skipped.
	/// </summary>
	public static void SetFsmBool(this Fsm fsm, string variableName, bool value)
	{
		if(fsm != null)
		{
			var boolVar = fsm.Variables.GetFsmBool(variableName);
			if(boolVar != null)
			{
				boolVar.Value = value;
			}
		}
	}

	public static void SetFsmInt(this Fsm fsm, string variableName, int value)
	{
		if(fsm != null)
		{
			var intVar = fsm.Variables.GetFsmInt(variableName);
			if(intVar != null)
			{
				intVar.Value = value;
			}
		}
	}

	public static void SetFsmFloat(this Fsm fsm, string variableName, float value)
	{
		if(fsm != null)
		{
			var floatVar = fsm.Variables.GetFsmFloat(variableName);
			if(floatVar != null)
			{
				floatVar.Value = value;
			}
		}
	}

	/// <summary>
	/// Replaces the variable's Values with the given array.
	/// </summary>
	public static void SetFsmArray(this Fsm fsm, string variableName, System.Object[] value)
	{
		if(fsm != null)
		{
			var arrayVar = fsm.Variables.GetFsmArray(variableName);
			if(arrayVar != null)
			{
				arrayVar.Values = value;
			}
		}
	}

	/// <summary>
	/// Unwraps the component's Fsm and forwards the call to the Fsm overload.
	/// </summary>
	public static void SetFsmFloat(this PlayMakerFSM fsm, string variableName, float value)
	{
		if(fsm != null)
		{
			fsm.Fsm.SetFsmFloat(variableName, value);
		}
	}
	
	/// <summary>
	/// The GameObject setters always target the first PlayMakerFSM on o, as found by GetFsmSafely.
	/// </summary>
	public static void SetFsmFloat(this GameObject o,string variableName,float value)
	{
		var fsm = o.GetFsmSafely();
		if(fsm != null)
		{
			fsm.SetFsmFloat(variableName, value);
		}
	}

	public static void SetFsmInt(this GameObject o,string variableName,int value)
	{
		var fsm = o.GetFsmSafely();
		if(fsm != null)
		{
			fsm.SetFsmInt(variableName, value);
		}
	}

	public static void SetFsmArray(this GameObject o,string variableName,System.Object[] value)
	{
		var fsm = o.GetFsmSafely();
		if(fsm != null)
		{
			fsm.SetFsmArray(variableName, value);
		}
	}

	/// <summary>
	/// Returns 0 for a null reference or a None variable and the value otherwise; for example, an
	/// unset optional float reads as 0f.
	/// </summary>
	public static float SafeValue(this FsmFloat f)
	{
		var ret = 0f;
		if(f != null)
		{
			if(!f.IsNone)
				ret = f.Value;
		}
		return ret;
	}

	/// <summary>
	/// In these wrapper helpers, a null wrapper reads as null and writes to it are dropped.
	/// </summary>
	public static GameObject GetValueSafely(this FsmGameObject fsmObj)
	{
		GameObject ret = null;
		if(fsmObj != null)
			ret = fsmObj.Value;
		return ret;
	}

	public static void SetValueSafely<T>(this FsmObject fsmObj, T value) where T : Object
	{
		if(fsmObj != null)
			fsmObj.Value = value;
	}

	public static void SetValueSafely(this FsmGameObject fsmObj, GameObject value)
	{
		if(fsmObj != null)
			fsmObj.Value = value;
	}

	public static string GetValueSafely(this FsmString fsmStr)
	{
		string ret = null;
		if(fsmStr != null)
			ret = fsmStr.Value;
		return ret;
	}

	public static void SetValueSafely(this FsmString fsmStr, string value)
	{
		if(fsmStr != null)
			fsmStr.Value = value;
	}

	/// <summary>
	/// True when any entry of layers holds exactly layer; an empty array gives false.
	/// </summary>
	public static bool LayerMatches( FsmInt[] layers, int layer )
	{
		return System.Array.Exists<FsmInt>(layers, l => l.Value == layer); 
	}
}
