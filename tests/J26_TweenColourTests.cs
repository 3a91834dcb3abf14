/*
 * Checks the DOTween-based colour and value actions: sprite tint and fade, fading each child
 * renderer, FloatTo into an FSM variable, killing a running fade, Text alpha and material colour,
 * and their loop and exit rules. R reads a SpriteRenderer and Var reads the float variable named
 * f.
 */
using DG.Tweening;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J26_TweenColourTests : MotionTest {
    static SpriteRenderer R(GameObject go) => go.GetComponent<SpriteRenderer>();
    static float Var(PlayMakerFSM pm) => pm.Fsm.Variables.GetFsmFloat("f").Value;

    [Fact]
    public void J26_tint_then_fade_children_while_a_float_counts_up() {
        var go = new GameObject("gem", typeof(SpriteRenderer));
        GameObject c1 = new GameObject("c1", typeof(SpriteRenderer)), c2 = new GameObject("c2", typeof(SpriteRenderer));
        c1.transform.SetParent(go.transform, false);
        c2.transform.SetParent(c1.transform, false);
        var pm = Fsm(go,
            State("Tint", new SimpleDOTweenSpriteRendererColor { endValue = Color.red, duration = 1f, easeType = Linear, onComplete = E("DONE") }).On("DONE", "Fade"),
            State("Fade", new SimpleDOTweenFadeChildren { endValue = 0f, duration = 1f, easeType = Linear },
                new SimpleDOTweenFloatTo { startValue = 0f, endValue = 10f, duration = 1f, easeType = Linear, storeValue = new FsmFloat("f"), onComplete = E("DONE") }).On("DONE", "End"),
            State("End"));
        // FloatTo's storeValue only names f, so its writes land in the variable set here.
        pm.Fsm.Variables.FloatVariables = new[] { new FsmFloat("f") };
        F(2);
        // Halfway from white to red is (1, 0.5, 0.5, 1).
        Assert.Equal(new Color(1, 0.5f, 0.5f, 1), R(go).color);
        F(4);
        // Fade is 0.5 s in: the float is 5 and both children, grandchild c2 included, are at alpha
        // 0.5.
        Assert.Equal("Fade", S(pm));
        Assert.Equal(5, Var(pm), 3);
        Assert.Equal(0.5f, R(c1).color.a, 3);
        Assert.Equal(0.5f, R(c2).color.a, 3);
        F(2);
        Assert.Equal("End", S(pm));
        Assert.Equal(10, Var(pm), 3);
        // Both children reach alpha 0, while the parent stays fully opaque red, so its own
        // renderer is not faded.
        Assert.Equal(0, R(c1).color.a + R(c2).color.a, 3);
        Assert.Equal(Color.red, R(go).color);
    }

    [Fact]
    public void J26_SpriteRendererKill_completes_a_running_fade_with_its_onComplete_or_freezes_it() {
        // stopWhenExit false keeps the fade running after leaving for Kill; Kill then either
        // completes it (alpha 0 and DONE to Faded) or stops it where it is.
        PlayMakerFSM Make(bool complete) => Fsm(new GameObject("s", typeof(SpriteRenderer)),
            State("Fade", new SimpleDOTweenSpriteRendererFade { endValue = 0f, duration = 1f, easeType = Linear, onComplete = E("DONE"), stopWhenExit = false }).On("KILL", "Kill"),
            State("Kill", new SimpleDOTweenSpriteRendererKill { complete = complete }).On("DONE", "Faded"), State("Faded"));
        PlayMakerFSM a = Make(true), b = Make(false);
        F(2);
        a.Fsm.Event("KILL");
        b.Fsm.Event("KILL");
        F(4);
        Assert.Equal(0, R(a.gameObject).color.a, 3);
        Assert.Equal("Faded", S(a));
        // b stopped at alpha 0.5, its value at the 0.5 s mark, and stayed in Kill.
        Assert.Equal(0.5f, R(b.gameObject).color.a, 3);
        Assert.Equal("Kill", S(b));
    }

    [Fact]
    public void J26_TextFade_and_MaterialColor_tween_their_own_component_or_skip() {
        var shared = new Material { color = Color.white };
        var go = new GameObject("label", typeof(SpriteRenderer), typeof(Text));
        // Both renderers share one material; the test expects only R(go).material to change,
        // leaving the shared one white.
        R(go).sharedMaterial = R(new GameObject("other", typeof(SpriteRenderer))).sharedMaterial = shared;
        // The actions aimed at bare have none of their components to work on and are expected to
        // skip without raising.
        var bare = Target(new GameObject("bare"));
        var pm = Fsm(go, State("Go",
            new SimpleDOTweenTextFade { endValue = 0f, duration = 1f, easeType = Linear, onComplete = E("DONE") },
            new SimpleDOTweenMaterialColor { endValue = Color.green, duration = 1f, easeType = Linear },
            new SimpleDOTweenTextFade { gameObject = bare },
            new SimpleDOTweenMaterialColor { gameObject = bare },
            new SimpleDOTweenSpriteRendererColor { gameObject = bare })
            .On("DONE", "End"), State("End"));
        F(2);
        Assert.Equal(0.5f, go.GetComponent<Text>().color.a, 3);
        // Halfway from white to green is (0.5, 1, 0.5, 1).
        Assert.Equal(new Color(0.5f, 1, 0.5f, 1), R(go).material.color);
        Assert.Equal(Color.white, shared.color);
        F(2);
        Assert.Equal("End", S(pm));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J26_FloatTo_loops_and_leaving_decide_the_value_and_onComplete() {
        PlayMakerFSM Make(LoopType type, int loops) {
            var pm = Fsm(new GameObject(), State("Go", new SimpleDOTweenFloatTo { startValue = 0f, endValue = 10f, duration = 1f, easeType = Linear,
                storeValue = new FsmFloat("f"), loopType = Loop(type), loops = loops, onComplete = E("DONE") }).On("DONE", "Done").On("LEAVE", "Away"),
                State("Done"), State("Away"));
            pm.Fsm.Variables.FloatVariables = new[] { new FsmFloat("f") };
            return pm;
        }
        PlayMakerFSM a = Make(LoopType.Yoyo, 2), b = Make(LoopType.Restart, -1);
        // After 1.75 s yoyo a is 0.75 s into its return (10 - 7.5 = 2.5) and restart b is 0.75 s
        // into a loop (7.5).
        F(7);
        Assert.Equal(2.5f, Var(a), 3);
        Assert.Equal(7.5f, Var(b), 3);
        // Leaving stops b: f stays 7.5 and no DONE arrives, while a ends at 0 and reaches Done.
        b.Fsm.Event("LEAVE");
        F(1);
        Assert.Equal(0, Var(a), 3);
        Assert.Equal("Done", S(a));
        F(8);
        Assert.Equal(7.5f, Var(b), 3);
        Assert.Equal("Away", S(b));
    }
}
