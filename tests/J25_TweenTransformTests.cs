/*
 * Checks the DOTween-based PlayMaker actions on transforms: move, rotate, scale, punch, shake,
 * axis, local and blendable moves, loops, time scale, following, and leaving a state mid-tween.
 * MotionTest gives quarter-second frames and helpers for the active state, linear ease, loop types
 * and a 0.001 position tolerance. In each test onComplete events chain the states.
 */
using DG.Tweening;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

// Shared by J25-J28: 0.25 s frames add up exactly.
public abstract class MotionTest : SceneTest {
    /// <summary>
    /// F(4) is one second.
    /// </summary>
    protected static void F(int n) => Frames(n, 0.25f);
    protected static string S(PlayMakerFSM pm) => pm.Fsm.ActiveStateName;
    /// <summary>
    /// A new FsmEnum on each read, so actions never share one instance.
    /// </summary>
    protected static FsmEnum Linear => new FsmEnum { Value = Ease.Linear };
    protected static FsmEnum Loop(LoopType t) => new FsmEnum { Value = t };
    protected static void Near(Vector3 a, float x, float y, float z = 0) =>
        Assert.True((a - new Vector3(x, y, z)).magnitude < 1e-3f, $"{a}");
}

public class J25_TweenTransformTests : MotionTest {
    [Fact]
    public void J25_move_rotate_scale_punch_run_in_turn_on_onComplete() {
        var t = new GameObject("ship").transform;
        var pm = Fsm(t.gameObject,
            State("Move", new SimpleDOTweenMove { destination = new Vector3(4, 2, 0), duration = 1f, easeType = Linear, onComplete = E("DONE") }).On("DONE", "Turn"),
            State("Turn", new SimpleDOTweenRotate { destination = new Vector3(0, 0, 90), duration = 0.5f, easeType = Linear },
                new SimpleDOTweenScale { endValue = new Vector3(2, 2, 1), duration = 0.5f, easeType = Linear, onComplete = E("DONE") }).On("DONE", "Punch"),
            State("Punch", new SimpleDOTweenPunchPosition { duration = 0.5f, punch = Vector3.right, onComplete = E("DONE") }).On("DONE", "Idle"),
            State("Idle"));
        // Halfway through the 1 s linear move from (0,0) to (4,2) is (2,1).
        F(2);
        Near(t.position, 2, 1);
        // At 1 s onComplete fires and the state moves to Turn.
        F(2);
        Assert.Equal("Turn", S(pm));
        // Rotate and scale both take 0.5 s; only scale sends DONE, which leads to Punch.
        F(2);
        Assert.Equal("Punch", S(pm));
        Assert.Equal(90, t.eulerAngles.z, 3);
        Near(t.localScale, 2, 2, 1);
        // The punch swings past x 4.1 after 0.25 s and is back at (4,2) when it ends at 0.5 s.
        F(1);
        Assert.True(t.position.x > 4.1f);
        F(1);
        Assert.Equal("Idle", S(pm));
        Near(t.position, 4, 2);
    }

    [Fact]
    public void J25_a_tween_left_early_stops_without_onComplete_unless_stopWhenExit_is_off() {
        // Leaving Move early goes to Away; a DONE arriving later would go on to Done.
        PlayMakerFSM Make(FsmStateAction move) => Fsm(new GameObject(), State("Move", move).On("LEAVE", "Away"), State("Away").On("DONE", "Done"), State("Done"));
        var a = Make(new SimpleDOTweenMoveX { destination = 4f, duration = 1f, easeType = Linear, onComplete = E("DONE") });
        var b = Make(new SimpleDOtweenMove { destination = new Vector3(4, 0, 0), duration = 1f, easeType = Linear, onComplete = E("DONE"), stopWhenExit = false });
        F(2);
        a.Fsm.Event("LEAVE");
        b.Fsm.Event("LEAVE");
        F(4);
        // a stopped at its 0.5 s position x 2 and sent no DONE; b ran on to x 4 and its DONE moved
        // Away to Done.
        Near(a.transform.position, 2, 0);
        Assert.Equal("Away", S(a));
        Near(b.transform.position, 4, 0);
        Assert.Equal("Done", S(b));
    }

    [Fact]
    public void J25_MoveX_and_MoveY_honour_relative_and_speedBased() {
        var go = At(1, 1);
        Fsm(go, State("Go", new SimpleDOTweenMoveX { destination = 3f, duration = 2f, speedBased = true, easeType = Linear },
            new SimpleDOTweenMoveY { destination = 3f, duration = 1f, relative = true, easeType = Linear }));
        // speedBased reads MoveX's 2 as 2 units per second, so x goes 1 to 2 in 0.5 s and reaches
        // 3 at 1 s; relative adds 3 to y 1 over 1 s, 2.5 at 0.5 s and 4 at the end.
        F(2);
        Near(go.transform.position, 2, 2.5f);
        F(3);
        Near(go.transform.position, 3, 4);
    }

    [Fact]
    public void J25_LocalMove_works_in_the_parent_space_and_blendable_moves_add_up() {
        var p = At(10, 0);
        GameObject a = new GameObject(), b = new GameObject();
        a.transform.SetParent(p.transform, false);
        b.transform.SetParent(p.transform, false);
        a.transform.localPosition = Vector3.right;
        Fsm(p, State("Go", new SimpleDOTweenLocalMove { gameObject = Target(a), destination = new Vector3(2, 2, 0), duration = 1f, easeType = Linear },
            new SimpleDOTweenBlendableLocalMoveBy { gameObject = Target(b), byValue = new Vector3(3, 0, 0), duration = 1f, easeType = Linear },
            new SimpleDOTweenBlendableLocalMoveBy { gameObject = Target(b), byValue = new Vector3(0, 1, 0), duration = 0.5f, easeType = Linear }));
        // After 1.25 s a sits at local (2,2), so world (12,2) under the parent at x 10, and b's
        // two blendable moves add to (3,1).
        F(5);
        Near(a.transform.position, 12, 2);
        Near(b.transform.localPosition, 3, 1);
    }

    [Fact]
    public void J25_loops_and_ignoreTimeScale_decide_when_onComplete_comes() {
        PlayMakerFSM Make(LoopType type, int loops, bool real) => Fsm(new GameObject(), State("Go", new SimpleDOTweenMove { destination = new Vector3(4, 0, 0),
            duration = 1f, easeType = Linear, loopType = Loop(type), loops = loops, ignoreTimeScale = real, onComplete = E("DONE") }).On("DONE", "Done"), State("Done"));
        // a: two yoyo loops on real time; b: endless restarts on scaled time. At time scale 0.5
        // after 1.5 s, a is 0.5 s into its return (x 2) and b has 0.75 s of tween time (x 3); by 2
        // s a is back at 0 and done, while b never completes.
        PlayMakerFSM a = Make(LoopType.Yoyo, 2, true), b = Make(LoopType.Restart, -1, false);
        Time.timeScale = 0.5f;
        F(6);
        Assert.Equal(2, a.transform.position.x, 3);
        Assert.Equal(3, b.transform.position.x, 3);
        F(2);
        Assert.Equal(0, a.transform.position.x, 3);
        Assert.Equal("Done", S(a));
        F(20);
        Assert.Equal("Go", S(b));
    }

    [Fact]
    public void J25_TweenFollow_waits_for_a_target_then_reaims_when_it_moves_until_its_state_ends() {
        var target = At(4, 0);
        var v = new FsmGameObject();
        // With no target the object stays put; once one is set it tweens toward the target's
        // position plus offset (0,1,0) over 1 s.
        var pm = Fsm(new GameObject(), State("Follow", new TweenFollow { targetObject = v, offset = Vector3.up, easeType = Linear, duration = 1 }).On("STOP", "Idle"), State("Idle"));
        F(2);
        Near(pm.transform.position, 0, 0);
        v.Value = target;
        // Three frames after the target is set, the object is halfway to (4,1), which is 0.5 s of
        // tween time.
        F(3);
        Near(pm.transform.position, 2, 0.5f);
        // Moving the target re-aims the tween at (0,5), which is reached 1.5 s later.
        target.transform.position = new Vector3(0, 4, 0);
        F(6);
        Near(pm.transform.position, 0, 5);
        // After the re-aim at (4,5) has run half way, to (2,5), STOP ends the state and the object
        // stays there.
        target.transform.position = new Vector3(4, 4, 0);
        F(3);
        pm.Fsm.Event("STOP");
        F(6);
        Near(pm.transform.position, 2, 5);
    }

    [Fact]
    public void J25_punch_scale_and_shake_swing_and_end_at_the_start() {
        var t = At(1, 1).transform;
        // Punch scale and shake both differ from the start midway and return to it when they end.
        var pm = Fsm(t.gameObject, State("Hit", new SimpleDOTweenPunchScale { duration = 1f, punch = new Vector3(0.5f, 0.5f, 0) },
            new SimpleDOTweenShake { duration = 1f, strength = new Vector3(1, 1, 0), onComplete = E("DONE") }).On("DONE", "End"), State("End"));
        F(1);
        Assert.NotEqual(Vector3.one, t.localScale);
        Assert.NotEqual(new Vector3(1, 1, 0), t.position);
        F(3);
        Near(t.localScale, 1, 1, 1);
        Near(t.position, 1, 1);
        Assert.Equal("End", S(pm));
    }
}
