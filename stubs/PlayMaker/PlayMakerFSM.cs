// Stand-in for PlayMaker's components (PlayMakerFSM and the event proxy components, global namespace):
// the engine's messages drive the Fsm; proxies hand their messages to registered callbacks.
using System;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour {
    [SerializeField] Fsm fsm = new Fsm();

    public Fsm Fsm => fsm;

    public string FsmName {
        get => fsm.Name;
        set => fsm.Name = value;
    }

    // The proxy component T on go, added when missing.
    public static T GetEventHandlerComponent<T>(GameObject go) where T : PlayMakerProxyBase {
        if (go == null) return null;
        var proxy = go.GetComponent<T>();
        return proxy != null ? proxy : go.AddComponent<T>();
    }

    void Awake() { if (fsm != null) fsm.Component = this; }
    void Start() { fsm?.Start(this); }
    void OnEnable() { fsm?.Enable(); }
    void OnDisable() { fsm?.Disable(); }
    void Update() { fsm?.Update(); }

    void LateUpdate() {
        if (fsm != null && fsm.HandleLateUpdate) fsm.Run(a => a.OnLateUpdate());
    }

    void FixedUpdate() {
        if (fsm != null && fsm.HandleFixedUpdate) fsm.Run(a => a.OnFixedUpdate());
    }

    void OnCollisionEnter2D(Collision2D c) { if (fsm != null && fsm.HandleCollisionEnter2D) fsm.Run(a => a.DoCollisionEnter2D(c)); }
    void OnCollisionStay2D(Collision2D c) { if (fsm != null && fsm.HandleCollisionStay2D) fsm.Run(a => a.DoCollisionStay2D(c)); }
    void OnCollisionExit2D(Collision2D c) { if (fsm != null && fsm.HandleCollisionExit2D) fsm.Run(a => a.DoCollisionExit2D(c)); }
    void OnTriggerEnter2D(Collider2D c) { if (fsm != null && fsm.HandleTriggerEnter2D) fsm.Run(a => a.DoTriggerEnter2D(c)); }
    void OnTriggerStay2D(Collider2D c) { if (fsm != null && fsm.HandleTriggerStay2D) fsm.Run(a => a.DoTriggerStay2D(c)); }
    void OnTriggerExit2D(Collider2D c) { if (fsm != null && fsm.HandleTriggerExit2D) fsm.Run(a => a.DoTriggerExit2D(c)); }
    void OnParticleCollision(GameObject other) { if (fsm != null && fsm.HandleParticleCollision) fsm.Run(a => a.DoParticleCollision(other)); }
}

public abstract class PlayMakerProxyBase : MonoBehaviour {
    Action<Collision2D> collision2D;
    Action<Collider2D> trigger2D;
    Action<GameObject> particleCollision;

    public void AddCollision2DEventCallback(Action<Collision2D> callback) { collision2D += callback; }
    public void RemoveCollision2DEventCallback(Action<Collision2D> callback) { collision2D -= callback; }
    public void AddTrigger2DEventCallback(Action<Collider2D> callback) { trigger2D += callback; }
    public void RemoveTrigger2DEventCallback(Action<Collider2D> callback) { trigger2D -= callback; }
    public void AddParticleCollisionEventCallback(Action<GameObject> callback) { particleCollision += callback; }
    public void RemoveParticleCollisionEventCallback(Action<GameObject> callback) { particleCollision -= callback; }

    protected void SendCollision2D(Collision2D c) { collision2D?.Invoke(c); }
    protected void SendTrigger2D(Collider2D c) { trigger2D?.Invoke(c); }
    protected void SendParticleCollision(GameObject other) { particleCollision?.Invoke(other); }
}

public class PlayMakerCollisionEnter2D : PlayMakerProxyBase { void OnCollisionEnter2D(Collision2D c) { SendCollision2D(c); } }
public class PlayMakerCollisionStay2D : PlayMakerProxyBase { void OnCollisionStay2D(Collision2D c) { SendCollision2D(c); } }
public class PlayMakerCollisionExit2D : PlayMakerProxyBase { void OnCollisionExit2D(Collision2D c) { SendCollision2D(c); } }
public class PlayMakerTriggerEnter2D : PlayMakerProxyBase { void OnTriggerEnter2D(Collider2D c) { SendTrigger2D(c); } }
public class PlayMakerTriggerStay2D : PlayMakerProxyBase { void OnTriggerStay2D(Collider2D c) { SendTrigger2D(c); } }
public class PlayMakerTriggerExit2D : PlayMakerProxyBase { void OnTriggerExit2D(Collider2D c) { SendTrigger2D(c); } }
public class PlayMakerParticleCollision : PlayMakerProxyBase { void OnParticleCollision(GameObject other) { SendParticleCollision(other); } }
