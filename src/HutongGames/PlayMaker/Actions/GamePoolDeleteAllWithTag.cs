/*
 * Hands every object carrying the given tag to the _GamePool singleton's Delete under the selected
 * pool type, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    public class GamePoolDeleteAllWithTag : FsmStateAction
    {
        [RequiredField, UIHint(UIHint.Tag)]
        public FsmString tag;

        [RequiredField, ObjectType(typeof(_GamePool.Type))]
        public FsmEnum objectType;

        public override void OnEnter()
        {
            var goArr = GameObject.FindGameObjectsWithTag(tag.Value);
            for (int i = 0; i < goArr.Length; i++)
            {
                // The FsmEnum value is cast back to _GamePool.Type. Each found object is passed
                // once, so an empty search deletes nothing.
                MonoSingleton<_GamePool>.Instance.Delete((_GamePool.Type)objectType.Value, goArr[i]);
            }

            Finish();
        }

        public override void Reset()
        {
            tag = null;
            objectType = null;
        }
    }
}
