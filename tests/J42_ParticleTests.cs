/*
 * Drives a ParticleSystem through FSM actions that play or stop it and report whether it is still
 * alive, stepping frames of 0.1 s. The first test times a one-shot burst to its end. The second
 * checks what a state's exit stops, on the system and on its child.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J42_ParticleTests : SceneTest {
    [Fact]
    public void J42_a_burst_is_played_watched_while_alive_and_its_end_moves_the_fsm_on() {
        var go = new GameObject("blast");
        var ps = go.AddComponent<ParticleSystem>();
        // The system neither loops nor plays on awake, so it is only alive once Burning plays it.
        ps.duration = 1; ps.loop = false; ps.startLifetime = 0.5f; ps.playOnAwake = false;
        var alive = new FsmBool("alive") { Value = true };
        var pm = Fsm(go,
            State("Idle", new IsParticleSystemAlive { storeResult = alive }).On("FIRE", "Burning"),
            State("Burning", new PlayOrStopParticleSystem(), new IsParticleSystemAlive { storeResult = alive },
                new WaitUntilParticleSystemIsNotAlive { eventTarget = new FsmEventTarget(), eventIfNotAlive = FsmEvent.GetFsmEvent("GONE") }).On("GONE", "Gone"),
            State("Gone"));
        // check runs both actions on an object with no ParticleSystem and a null target. It must
        // still finish and throw nothing.
        var check = Fsm(new GameObject("none"), State("Check", new IsParticleSystemAlive { storeResult = new FsmBool() },
            new PlayOrStopParticleSystem { target = Target(null) }).On("FINISHED", "Checked"), State("Checked"));
        Frames(1, 0.1f);
        Assert.Equal("Checked", check.Fsm.ActiveStateName);
        Assert.Empty(Host.Exceptions);
        Assert.False(alive.Value);
        pm.Fsm.Event("FIRE");
        // Burning plays before it checks, so alive turns true at once.
        Assert.True(alive.Value);
        Frames(14, 0.1f);
        // Emission of duration 1 plus particle lifetime 0.5 ends about 1.5 s after FIRE. The test
        // expects Burning at 1.4 s and Gone by 1.6 s.
        Assert.Equal("Burning", pm.Fsm.ActiveStateName);
        Frames(2, 0.1f);
        Assert.Equal("Gone", pm.Fsm.ActiveStateName);
    }

    [Fact]
    public void J42_PlayOrStopParticleSystem_stops_on_exit_by_its_behaviour_and_children_only_when_asked() {
        var fire = new GameObject("fire");
        var smoke = new GameObject("smoke");
        smoke.transform.SetParent(fire.transform, false);
        ParticleSystem f = fire.AddComponent<ParticleSystem>(), s = smoke.AddComponent<ParticleSystem>();
        var pm = Fsm(fire,
            State("Burn", new PlayOrStopParticleSystem { stopWhenExit = true, withChildren = false,
                stopBehavior = new FsmEnum { Value = ParticleSystemStopBehavior.StopEmitting } }).On("CALM", "Smoulder"),
            State("Smoulder").On("OUT", "Out"),
            State("Out", new PlayOrStopParticleSystem { play = false, stopBehavior = new FsmEnum { Value = ParticleSystemStopBehavior.StopEmittingAndClear } }));
        Frames(2);
        pm.Fsm.Event("CALM");
        // StopEmitting leaves live particles, so f is still alive, and withChildren false leaves
        // smoke emitting.
        Assert.False(f.isEmitting);
        Assert.True(f.IsAlive(false));
        Assert.True(s.isEmitting);
        Frames(1);
        pm.Fsm.Event("OUT");
        // StopEmittingAndClear also removes existing particles, so f is no longer alive.
        Assert.False(f.IsAlive());
    }
}
