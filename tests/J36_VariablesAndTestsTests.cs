/*
 * Builds PlayMaker FSMs whose actions compute values into Fsm variables and whose test states then
 * branch on those values. Each test checks both the stored values and the state the FSM ends in.
 * The first test chains one computing state through four test states, so a wrong value anywhere
 * shows up as the wrong final state. The second probes the ends of enum stepping, and the third
 * sends an event to an object reached only through an FSM variable.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;
using T = _GamePool.Type;

public class J36_VariablesAndTestsTests : SceneTest {
    /// <summary>
    /// En wraps a pool type in an FsmEnum, and V reads it back by cast. V throws if the stored
    /// value is not a _GamePool.Type.
    /// </summary>
    static FsmEnum En(T t) => new FsmEnum { Value = t };
    static T V(FsmEnum e) => (T)e.Value;

    [Fact]
    public void J36_Variable_actions_compute_then_tests_pick_the_path() {
        GameObject door = At(0), key = At(0);
        FsmGameObject a = G(key), b = G(null);
        var v3 = new FsmVector3();
        var v2 = new FsmVector2();
        var f = new FsmFloat();
        var m = new FsmInt();
        FsmBool on = new FsmBool(), even = new FsmBool(), same = new FsmBool();
        FsmEnum next = new FsmEnum(), prev = new FsmEnum(), loop = new FsmEnum(), lang = new FsmEnum();
        // Calc's actions run in order, so later ones read what earlier ones stored.
        // Vector3ToVector2 reads v3 after (2,5) plus z 3 became (2,5,3), and IsEven reads m after
        // 17 mod 5 put 2 there. The swap leaves a null and b holding key, so Key sees b set and
        // sends HAS. Door was just disabled, so it sends SHUT. on was toggled from false to true,
        // so Go sends OPEN. The other expected values are 1.5 × 4 = 6, Gem stepping to Blast and
        // MissileIndicator, and Bee following Gem in [Missile, Gem, Bee].
        var pm = Fsm(At(0),
            State("Calc", new ToggleBool { boolVariable = on }, new SwapGameObjects { A = a, B = b },
                new Vector2ToVector3 { vector2 = new Vector2(2, 5), vector3 = v3, zValue = 3 }, new Vector3ToVector2 { vector3 = v3, vector2 = v2 },
                new FloatMultiplyAndAssign { floatVariable = 1.5f, multiplyBy = 4, storeResult = f },
                new IntModulo { value = 17, diviser = 5, storeResult = m }, new IsEven { value = m, result = even },
                new NextEnumElement { enumVariable = En(T.Gem), storeEnum = next }, new PreviousEnumElement { enumVariable = En(T.Gem), storeEnum = prev },
                new LoopEnumArrayNextItem { current = En(T.Gem), array = new[] { En(T.Missile), En(T.Gem), En(T.Bee) }, storeNext = loop },
                new GetSystemLanguage { storeLanguage = lang }, new EnableGameObject { target = Target(door), enable = false }).On("FINISHED", "Layer"),
            State("Layer", new LayerCompare { layerA = 5, layerB = 5, eventIfEqual = E("UI"), storeResult = same }).On("UI", "Key"),
            State("Key", new GameObjectTest { variable = b, isTrue = E("HAS") }).On("HAS", "Door"),
            State("Door", new IsGameObjectActive { gameObject = G(door), eventIfFalse = E("SHUT") }).On("SHUT", "Go"),
            State("Go", new SendBoolEvent { condition = on, ifTrue = E("OPEN"), ifFalse = E("LOCK") }).On("OPEN", "Open").On("LOCK", "Locked"),
            State("Open"), State("Locked"));
        Frames(1);
        Assert.Equal("Open", pm.Fsm.ActiveStateName);
        Assert.True(on.Value && same.Value && !door.activeSelf && a.Value == null && b.Value == key);
        Assert.Equal((new Vector3(2, 5, 3), new Vector2(2, 5), 6f, 2, true), (v3.Value, v2.Value, f.Value, m.Value, even.Value));
        Assert.Equal((T.Blast, T.MissileIndicator, T.Bee), (V(next), V(prev), V(loop)));
        Assert.Equal(Application.systemLanguage, lang.Value);
    }

    [Fact]
    public void J36_Enum_steps_stop_at_the_ends_and_the_loop_wraps_or_starts_over() {
        FsmEnum next = new FsmEnum(), prev = new FsmEnum(), wrap = new FsmEnum(), miss = new FsmEnum();
        var list = new[] { En(T.Missile), En(T.Gem) };
        // Each step starts from an end or from a non-member. Score has nothing after it and
        // Missile nothing before, so both stay put. Gem is last in list, so the loop wraps to
        // Missile. Bee is not in list, so the loop starts over at its first item, Missile.
        Fsm(At(0), State("Step",
            new NextEnumElement { enumVariable = En(T.Score), storeEnum = next }, new PreviousEnumElement { enumVariable = En(T.Missile), storeEnum = prev },
            new LoopEnumArrayNextItem { current = En(T.Gem), array = list, storeNext = wrap }, new LoopEnumArrayNextItem { current = En(T.Bee), array = list, storeNext = miss }));
        Frames(1);
        Assert.Equal((T.Score, T.Missile, T.Missile, T.Missile), (V(next), V(prev), V(wrap), V(miss)));
    }

    [Fact]
    public void J36_SendBoolEvent_reaches_the_object_held_in_an_fsm_variable() {
        var lamp = Fsm(At(0), State("Off").On("ON", "On"), State("On"));
        // The action's own FsmGameObject has only the name lampVar and no value. The lamp is set
        // on the FSM's variable of that name after the FSM is built, so the test expects the
        // target to be looked up by name when the action runs, and ON to reach the lamp's FSM.
        var pm = Fsm(At(0), State("Switch", new SendBoolEvent { condition = true, ifTrue = E("ON"), target = new FsmEventTarget {
            target = EventTarget.GameObject,
            gameObject = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject("lampVar") } } }));
        pm.Fsm.Variables.GameObjectVariables = new[] { new FsmGameObject("lampVar") { Value = lamp.gameObject } };
        Frames(1);
        Assert.Equal("On", lamp.Fsm.ActiveStateName);
    }
}
