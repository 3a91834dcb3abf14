/*
 * Keeps an indicator within maxRadius of another object and turns it along the direction from that
 * object to the indicator. On entry it moves the owner's transform by steer and clamps its offset
 * from the other object. It then rotates the indicator by the signed angle from defaultDirection
 * plus plusAngle and stores the unit direction. It runs once per entry and never finishes on its
 * own.
 */
namespace HutongGames.PlayMaker.Actions {

  public class WelvaLixIndicater : FsmStateAction {

    [RequiredField]
    public FsmOwnerDefault indicator;
    [RequiredField]
    public FsmGameObject gameObject;
    [RequiredField]
    public FsmVector2 steer;
    [RequiredField]
    public FsmFloat maxRadius;
    public FsmVector2 defaultDirection = UnityEngine.Vector2.right;
    public FsmFloat plusAngle = 0f;

    [RequiredField]
    [UIHint(UIHint.Variable)]
    public FsmVector2 storeDirection;

    private UnityEngine.Transform iTransform;
    private UnityEngine.Transform oTransform;

    public override void OnEnter () {
      UnityEngine.GameObject go = Fsm.GetOwnerDefaultTarget (indicator);
      // Without an owner target, nothing is moved, rotated or stored.
      if (go != null) {
        iTransform = go.transform;
        oTransform = gameObject.GetTransform ();
        Steer ();
      }
    }

    public override void Reset () {
      indicator = null;
      gameObject = null;
      steer = null;
      defaultDirection.Value = UnityEngine.Vector2.right;
      plusAngle = 0f;
      iTransform = null;
      oTransform = null;
    }

    private static int ii = 0;

    private UnityEngine.Vector3 UpdatePosition () {
      var targetPosition = iTransform.position + (UnityEngine.Vector3) steer.Value;
      var dir = targetPosition - oTransform.position;
      var clampedOffset = UnityEngine.Vector3.ClampMagnitude (dir, maxRadius.Value);
      iTransform.position = clampedOffset + oTransform.position;
      // The unclamped offset is normalized, so the stored direction is unit length even after
      // clamping. A zero offset gives the zero vector.
      return dir.normalized;
    }

    private void UpdateRotation (UnityEngine.Vector2 dir) {
      // SignedAngle is in degrees and positive counterclockwise. With defaultDirection right and
      // dir up, the angle is 90, so the z rotation becomes 90 plus plusAngle.
      float angle = UnityEngine.Vector2.SignedAngle (defaultDirection.Value, dir);
      iTransform.eulerAngles = new UnityEngine.Vector3 (0f, 0f, angle + plusAngle.Value);
    }

    private void Steer () {
      // dir is a Vector3 that converts implicitly to Vector2, dropping z, for both the rotation
      // and the stored direction.
      var dir = UpdatePosition ();
      UpdateRotation (dir);
      storeDirection.Value = dir;
    }
  }
}
