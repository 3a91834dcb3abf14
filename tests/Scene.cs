// The host's part shared by the tests: a fresh scene for each test, and FSMs built in code.
using System;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable {
    protected SceneTest() {
        Host.Clear();
        UnityEngine.Random.InitState(7);
    }

    public void Dispose() => Host.Clear();

    protected static void Frames(int n, float dt = 1f / 60) {
        for (int i = 0; i < n; i++) Host.Step(dt);
    }

    // A main camera at (x, y, -10) showing orthographicSize * 2 units of height.
    protected static Camera MainCamera(float orthographicSize = 5, float x = 0, float y = 0) {
        var go = new GameObject("Main Camera") { tag = "MainCamera" };
        go.transform.position = new Vector3(x, y, -10);
        var cam = go.AddComponent<Camera>();
        cam.orthographicSize = orthographicSize;
        return cam;
    }

    // An object built inactive, so that the host sets its inspector values before Awake.
    protected static GameObject Inactive(string name) {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // An FSM on go whose first state starts; it runs from the next frame on.
    protected static PlayMakerFSM Fsm(GameObject go, params FsmState[] states) {
        var pm = go.AddComponent<PlayMakerFSM>();
        pm.Fsm.States = states;
        return pm;
    }

    protected static FsmEvent E(string name) => FsmEvent.GetFsmEvent(name);
    protected static FsmGameObject G(GameObject go) => new FsmGameObject { Value = go };

    // A plain object at (x, y, z).
    protected static GameObject At(float x, float y = 0, float z = 0) {
        var go = new GameObject("o");
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    protected static FsmState State(string name, params FsmStateAction[] actions) => new FsmState { Name = name, Actions = actions };

    protected static FsmOwnerDefault Target(GameObject go) => new FsmOwnerDefault {
        OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject { Value = go } };
}

public static class FsmStateBuilding {
    // Adds the transition event -> toState.
    public static FsmState On(this FsmState s, string fsmEvent, string toState) {
        var t = new FsmTransition { FsmEvent = FsmEvent.GetFsmEvent(fsmEvent), ToState = toState };
        s.Transitions = (s.Transitions ?? new FsmTransition[0]).Concat(new[] { t }).ToArray();
        return s;
    }
}
