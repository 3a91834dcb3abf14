/*
 * Checks the PlayMaker helper extensions used from plain code: sending immediate and delayed
 * events to an object's FSMs, addressing one FSM by name, setting and reading FSM variables, and
 * ignoring null or missing targets. Host.Exceptions lets the tests assert that none of this threw.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

public class J21_FsmFromCodeTests : SceneTest {
    [Fact]
    public void J21_Code_sends_now_and_delayed_events_and_sets_and_reads_variables_of_an_objects_fsm() {
        var go = new GameObject("door");
        var pm = Fsm(go, State("Shut").On("OPEN", "Open"), State("Open").On("SHUT", "Shut"));
        pm.Fsm.Variables.FloatVariables = new[] { new FsmFloat("speed") };
        pm.Fsm.Variables.ObjectVariables = new[] { new FsmObject("icon") };
        Frames(1);
        go.SendFsmEventSafely("OPEN");
        Assert.Equal("Open", pm.Fsm.ActiveStateName);
        // Twenty frames fall short of the 0.5 s delay; twelve more pass it.
        go.SendFsmDelayedEventSafely("SHUT", 0.5f);
        Frames(20);
        Assert.Equal("Open", pm.Fsm.ActiveStateName);
        Frames(12);
        Assert.Equal("Shut", pm.Fsm.ActiveStateName);

        go.SetFsmFloat("speed", 3);
        Assert.Equal(3, pm.Fsm.Variables.GetFsmFloat("speed").Value);
        var icon = Sprite.Create(new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100);
        pm.Fsm.SetFsmObject("icon", icon);
        Assert.Same(icon, go.GetFsmObject<Sprite>("icon"));
        // A stored object of another type reads as null, as does an unknown variable name.
        Assert.Null(go.GetFsmObject<Material>("icon"));
        Assert.Null(go.GetFsmObject<Sprite>("missing"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J21_Named_fsms_get_only_their_own_events_and_missing_targets_are_ignored() {
        var go = new GameObject("lamp");
        var power = Fsm(go, State("Off").On("ON", "On"), State("On"));
        var light = Fsm(go, State("Off").On("ON", "On"), State("On"));
        (power.FsmName, light.FsmName) = ("Power", "Light");
        Frames(1);
        // Naming the FSM sends only to Light; Power stays Off.
        go.SendFsmEventSafely("Light", "ON");
        Assert.Equal(("Off", "On"), (power.Fsm.ActiveStateName, light.Fsm.ActiveStateName));
        Assert.Same(light, go.GetFsmComponentSafely("Light"));
        // SendAllFsmEventSafely reaches each FSM on the object, so Power turns On too.
        go.SendAllFsmEventSafely(FsmEvent.GetFsmEvent("ON"));
        Assert.Equal("On", power.Fsm.ActiveStateName);

        // A null object, an object with no FSM and an unknown FSM name are all expected to be
        // silent no-ops.
        GameObject none = null;
        none.SendFsmEventSafely("ON");
        new GameObject("no fsm").SendFsmEventSafely("ON");
        go.SendFsmEventSafely("Nope", "ON");
        none.SetFsmFloat("speed", 1);
        Assert.Null(go.GetFsmSafely("Nope"));
        // SafeValue gives 0, not the stored 2, for a float marked UseVariable.
        Assert.Equal(0, new FsmFloat { UseVariable = true, Value = 2 }.SafeValue());
        // LayerMatches is true when the layer is one of the listed ints.
        Assert.True(PlayMakerHelper.LayerMatches(new FsmInt[] { 3, 8 }, 8));
        Assert.False(PlayMakerHelper.LayerMatches(new FsmInt[] { 3, 8 }, 5));
    }
}
