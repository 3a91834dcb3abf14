/*
 * Adds one drag delta to the current joystick value and stores the sum clamped to maxRadius. For
 * example, (3,0)+(2,4) gives (5,4), and a radius of 5 clamps it to about (3.9,3.1).
 */
namespace HutongGames.PlayMaker.Actions {

  public class UpdateJoystick : FsmStateAction {
    public FsmVector2 dragDelta;
    public FsmVector2 joystickPosition;
    public FsmVector2 joystickValue;
    public FsmFloat maxRadius;
    public FsmVector2 storeJoystickValue;

    public override void OnEnter () {
      var newValue = joystickValue.Value + dragDelta.Value;
      storeJoystickValue.Value =
        UnityEngine.Vector2.ClampMagnitude (newValue, maxRadius.Value);
      Finish ();
    }

    public override void Reset () {

    }
  }
}
