/*
 * State actions that drive the shared sound manager by enum ID. They can play one sound, pick
 * between two sounds by a bool, pick a random ID within a range, or stop one sound. Each action
 * plays on entering and finishes in the same call. The playing variants remember the ID they
 * chose, so leaving the state can stop that same sound when stopWhenExit is set. An ID with no
 * configured sound only logs a warning in the manager, and nothing plays or stops.
 */
namespace HutongGames.PlayMaker.Actions {

  /// <summary>
  /// Plays one configured sound. The stop happens in OnExit, when the state is left, not when the
  /// action finishes.
  /// </summary>
  public class SoundManagerPlay : FsmStateAction {
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum soundType;
    public bool stopWhenExit = true;

    public override void OnEnter () {
      MonoSingleton<_SoundManager>.Instance.Play ((_SoundManager.ID) soundType.Value);
      Finish ();
    }

    public override void OnExit () {
      if (stopWhenExit == true) MonoSingleton<_SoundManager>.Instance.Stop ((_SoundManager.ID) soundType.Value);
    }

    public override void Reset () {
      soundType = null;
    }
  }

  public class SoundManagerBoolPlay : FsmStateAction {
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum trueSoundType;
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum falseSoundType;
    [RequiredField]
    public FsmBool condition;
    public bool stopWhenExit = true;

    /// <summary>
    /// Holds the ID chosen in OnEnter. OnExit stops this ID instead of reading condition again, so
    /// a change to the bool while in the state still stops the sound that actually played.
    /// </summary>
    private _SoundManager.ID current;

    public override void OnEnter () {
      if (condition.Value == true) current = (_SoundManager.ID) trueSoundType.Value;
      else current = (_SoundManager.ID) falseSoundType.Value;

      MonoSingleton<_SoundManager>.Instance.Play (current);
      Finish ();
    }

    public override void OnExit () {
      if (stopWhenExit == true) MonoSingleton<_SoundManager>.Instance.Stop (current);
    }

    public override void Reset () {
      current = _SoundManager.ID.None;
      trueSoundType = null;
      falseSoundType = null;
      condition = null;
      stopWhenExit = true;
    }
  }

  public class SoundManagerRandomPitchPlay : FsmStateAction {
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum sid;
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum storeID;
    public FsmFloat minPitch;
    public FsmFloat maxPitch;
    public bool stopWhenExit = true;

    private _SoundManager.ID current;

    public override void OnEnter () {
      current = (_SoundManager.ID) sid.Value;
      // The chosen ID is also written to storeID, so other actions can refer to the sound that was
      // played.
      storeID.Value = current;

      // A random pitch is used only when both bounds are set, and Reset marks both as unset
      // variables. Without them Play(id) leaves the source's pitch as it is, which may be a pitch
      // set by an earlier random play.
      if (minPitch.IsNone || maxPitch.IsNone)
        MonoSingleton<_SoundManager>.Instance.Play (current);
      else
        MonoSingleton<_SoundManager>.Instance.Play (current, UnityEngine.Random.Range (minPitch.Value, maxPitch.Value));
      Finish ();
    }

    public override void OnExit () {
      if (stopWhenExit == true) MonoSingleton<_SoundManager>.Instance.Stop (current);
    }

    public override void Reset () {
      storeID = null;
      stopWhenExit = true;
      current = _SoundManager.ID.None;
      minPitch = new FsmFloat { UseVariable = true };
      maxPitch = new FsmFloat { UseVariable = true };
    }
  }

  public class SoundManagerRandomPlay : FsmStateAction {
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum fromID;
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum toID;
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum storeID;
    public FsmFloat minPitch;
    public FsmFloat maxPitch;
    public bool stopWhenExit = true;

    private _SoundManager.ID current;

    public override void OnEnter () {
      int from = (int) (_SoundManager.ID) fromID.Value;
      int to = (int) (_SoundManager.ID) toID.Value;
      // With int arguments Range excludes its upper bound, so to + 1 makes toID reachable. For
      // example, Explosion01 to Explosion03 (4 to 6) rolls among 4, 5 and 6. This relies on the
      // IDs in the range being adjacent in the enum.
      int id = UnityEngine.Random.Range (from, to + 1);
      current = (_SoundManager.ID) id;
      storeID.Value = current;

      if (minPitch.IsNone || maxPitch.IsNone)
        MonoSingleton<_SoundManager>.Instance.Play (current);
      else
        MonoSingleton<_SoundManager>.Instance.Play (current, UnityEngine.Random.Range (minPitch.Value, maxPitch.Value));
      Finish ();
    }

    public override void OnExit () {
      if (stopWhenExit == true) MonoSingleton<_SoundManager>.Instance.Stop (current);
    }

    public override void Reset () {
      fromID = null;
      toID = null;
      storeID = null;
      stopWhenExit = true;
      current = _SoundManager.ID.None;
      minPitch = new FsmFloat { UseVariable = true };
      maxPitch = new FsmFloat { UseVariable = true };
    }
  }

  /// <summary>
  /// Stops a sound by ID without remembering anything, so it works on whatever sound that ID maps
  /// to.
  /// </summary>
  public class SoundManagerStop : FsmStateAction {
    [RequiredField]
    [ObjectType (typeof (_SoundManager.ID))]
    public FsmEnum soundType;

    public override void OnEnter () {
      MonoSingleton<_SoundManager>.Instance.Stop ((_SoundManager.ID) soundType.Value);
      Finish ();
    }

    public override void Reset () {
      soundType = null;
    }
  }
}
