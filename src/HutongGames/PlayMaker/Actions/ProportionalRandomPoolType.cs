/*
 * PlayMaker action that draws a _GamePool.Type through ProportionalRandomizer.Gen from the
 * inspector-set type and proportion pairs, also passing defaultType. It stores the result in
 * storePoolType and finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions {
	public class ProportionalRandomPoolType : FsmStateAction {
		[RequiredField]
		[ObjectType(typeof(_GamePool.Type))]
		public FsmEnum storePoolType;
		public _GamePool.Type defaultType;

		public PoolProportion[] proportions;

		private ProportionalRandomizer<_GamePool.Type> randomizer = new ProportionalRandomizer<_GamePool.Type>();

		public override void OnEnter() {
			storePoolType.Value = randomizer.Gen(defaultType, proportions);

			Finish();
		}

		public override void Reset() {
			storePoolType = null;
			proportions = null;
		}

		[System.Serializable]
		public class PoolProportion : ProportionalRandomizer<_GamePool.Type>.IProportion {
			public _GamePool.Type type;
			public float proportion;

			public _GamePool.Type Type() { return this.type; }
			public float Proportion() { return this.proportion; }
		}
	}
}
