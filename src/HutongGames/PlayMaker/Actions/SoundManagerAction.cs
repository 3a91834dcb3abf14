/*
 * Three PlayMaker actions drive the shared _SoundManager from state machines. The first plays a
 * sound when its state is entered and can stop it on exit. The second stores a random sound ID
 * from a range into a variable. The third replays a sound on a timer, a set number of times or, by
 * default, until its state exits. The first and third reach the manager through
 * MonoSingleton<_SoundManager>.Instance, so that instance must be set before their states are
 * entered; the second only uses the _SoundManager.ID enum.
 */
using UnityEngine;
using System.Collections;

namespace HutongGames.PlayMaker.Actions{
	public class SoundManagerPlayLoop : FsmStateAction{
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum soundType;
		public FsmEvent eventFinish;

		public bool stopWhenExit = true;
		
		public SoundManagerPlayLoop()
		{
		}
		
		public override void OnEnter()
		{
			MonoSingleton<_SoundManager>.Instance.Play((_SoundManager.ID)soundType.Value);
			// Sending eventFinish moves the FSM on right after Play; when stopWhenExit is true,
			// OnExit then calls Stop for the same ID.
			if (eventFinish != null ) {
				Fsm.Event(eventFinish);
			}
		}
		
		public override void OnExit(){
			if(stopWhenExit)
				MonoSingleton<_SoundManager>.Instance.Stop((_SoundManager.ID)soundType.Value);
		}
		
		public override void Reset()
		{
			soundType = null;
			stopWhenExit = true;
		}
	}
	
	
	[ActionCategory("App")]
	[Tooltip("使用条件：id必须是连续的")]
	public class SoundManagerRandomID : FsmStateAction{
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum fromID;
		
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum toID;

		[ActionSection("Result")]
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		[UIHint(UIHint.Variable)]
		public FsmEnum storeID;
		
		public SoundManagerRandomID()
		{
		}
		
		public override void OnEnter()
		{
			int from = (int)(_SoundManager.ID)fromID.Value;
			int to = (int)(_SoundManager.ID)toID.Value;
			
			// With int arguments Random.Range leaves out the upper bound, so to + 1 lets toID itself be
			// picked; e.g. IDs 3 to 6 give 3, 4, 5 or 6, and equal IDs give that ID.
			int result = Random.Range(from,to + 1);
			
			storeID.Value = (_SoundManager.ID)result;
			
			Finish();
		}
		
		public override void Reset()
		{
			fromID = null;
			toID = null;
			storeID = null;
		}
	}
	

	[ActionCategory("App")]
	public class SoundManagerRepeatedlyPlay : FsmStateAction{
		
		[RequiredField]
		[ObjectType(typeof(_SoundManager.ID))]
		public FsmEnum soundType;

		[RequiredField]
		public FsmFloat interval;
		
		public int loops = -1;
		
		private Coroutine coroutine;
		
		public SoundManagerRepeatedlyPlay()
		{
		}
		
		public override void OnEnter()
		{
			coroutine = StartCoroutine(Play());
		}
		
		IEnumerator Play(){
			// A negative loops count keeps the condition true, so the default -1 repeats until
			// OnExit stops the coroutine; loops 3 plays three times, waiting interval after each
			// play.
			for(int i = 0; i < loops || loops < 0 ; i++){
				MonoSingleton<_SoundManager>.Instance.Play((_SoundManager.ID)soundType.Value);
				yield return new WaitForSeconds(interval.Value);
			}
		}
		
		public override void OnExit(){
			
			if(coroutine != null){
				StopCoroutine(coroutine);
				coroutine = null;
			}
		}
	}
}
