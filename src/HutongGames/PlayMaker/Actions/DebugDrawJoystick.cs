/*
 * Draws the joystick vector as a debug ray each frame, from joystickPosition along joystickValue.
 * It never finishes, so it draws for as long as the state is active.
 */
namespace HutongGames.PlayMaker.Actions {

  public class DebugDrawJoystick : FsmStateAction {
    public FsmVector2 joystickPosition;
    public FsmVector2 joystickValue;
    public FsmColor color = UnityEngine.Color.white;

    public override void OnEnter () {
    }

    public override void Reset () {
      joystickPosition = null;
      joystickValue = null;
    }

    public override void OnUpdate () {
      UnityEngine.Debug.DrawRay (joystickPosition.Value, joystickValue.Value, color.Value);
    }
  }
}
