/*
 * Declares a state action whose enter, exit, reset and update steps are all empty, so it changes
 * nothing.
 */
namespace HutongGames.PlayMaker.Actions
{
    public class SimpleDrag : FsmStateAction
    {
        public override void OnEnter()
        {
        }

        public override void OnExit()
        {
        }

        public override void Reset()
        {
        }

        public override void OnUpdate()
        {
        }
    }
}
