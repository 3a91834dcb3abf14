/*
 * Wraps a plain Progressor in a component so a progress value can live on a game object. Every
 * property and method forwards to the wrapped instance, which holds all the state. From, To,
 * StepSize, Progress and Ratio all read and write that one object, so changes made through any of
 * them show up in the others.
 */
using UnityEngine;
using SELDELOR;

public class _Progressor : MonoBehaviour,IProgress<int>{
	protected Progressor progressor = new Progressor();
		
	public int From{get{return progressor.From;} set{ progressor.From = value;}}
	
	public int To{get{return progressor.To;}set{ progressor.To = value;}}
	
	public	 int StepSize{get{return progressor.StepSize;}set{ progressor.StepSize = value;}}
	
	public	 int Progress{get{return progressor.Progress;}set{ progressor.Progress = value;}}

	/// <summary>
	/// 0 &lt; ratio &lt; 1.
	/// </summary>
	/// <value>The ratio.</value>
	public float Ratio{get{return progressor.Ratio;}set{ progressor.Ratio = value;}}
	
	public void Step ()	{
		progressor.Step();
	}
	
	public void Step (int size)	{
		progressor.Step(size);
	}
	
	public void Restart ()
	{
		progressor.Restart();
	}
	
	public bool IsBeginning ()
	{
		return progressor.IsBeginning();
	}
	
	public bool IsEnd ()
	{
		return progressor.IsEnd();
	}
}
