/*
 * Stores the operating system language reported by Application.systemLanguage in an FSM enum of
 * type SystemLanguage, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GetSystemLanguage : FsmStateAction
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        [ObjectType(typeof(SystemLanguage))]
        public FsmEnum storeLanguage;

        public override void OnEnter()
        {
            storeLanguage.Value = Application.systemLanguage;

            Finish();
        }

        public override void Reset()
        {
            storeLanguage = null;
        }
    }
}
