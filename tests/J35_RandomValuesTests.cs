/*
 * Checks random value actions by their ranges rather than exact values: floats, percent bools,
 * vectors, unit directions, random signs and points on a circle border. Only the float roll has
 * everyFrame, so its five samples are expected to differ, while the other results come from state
 * entry. A second test checks that 0 percent never yields true and that 50 percent lands within a
 * wide band over 100 steps.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J35_RandomValuesTests : SceneTest {
    [Fact]
    public void J35_Random_actions_store_values_in_their_ranges_and_everyFrame_rolls_again() {
        FsmFloat speed = new FsmFloat(), sign = new FsmFloat();
        var hit = new FsmBool();
        var p = new FsmVector3();
        FsmVector2 dir = new FsmVector2(), pt = new FsmVector2();
        Fsm(At(0), State("Roll",
            new RandomFloatEx { min = 2, max = 5, storeResult = speed, everyFrame = true },
            new RandomPercentBool { truePercentage = 100, storeBool = hit },
            new RandomVector3 { min = new Vector3(-1, 0, 2), max = new Vector3(1, 0, 4), storeVector3 = p },
            new RandomDirectionVector2 { storeDirection = dir },
            new RandomlySignFloat { value = 3, storeResult = sign },
            new RandomPointOnCircleBorder { center = new Vector2(1, 1), radius = 2, storePoint = pt }));
        var speeds = new HashSet<float>();
        for (int i = 0; i < 5; i++) {
            Frames(1);
            Assert.InRange(speed.Value, 2, 5);
            speeds.Add(speed.Value);
        }
        // Five steps must give five distinct floats, showing that everyFrame rolls a new value on
        // each step.
        Assert.Equal(5, speeds.Count);
        // min and max share y 0, so y is exactly 0. x lies in -1..1, and z in 2..4, that is within
        // 1 of 3.
        Assert.True(hit.Value && p.Value.y == 0 && Mathf.Abs(p.Value.x) <= 1 && Mathf.Abs(p.Value.z - 3) <= 1);
        Assert.Equal(1, dir.Value.magnitude, 4);
        Assert.Equal(3, Mathf.Abs(sign.Value));
        // A point on the border lies exactly radius 2 from the center (1,1), checked to 4 places.
        Assert.Equal(2, (pt.Value - new Vector2(1, 1)).magnitude, 4);
    }

    [Fact]
    public void J35_RandomPercentBool_is_never_true_at_0_and_half_the_time_at_50() {
        FsmBool never = new FsmBool(), half = new FsmBool();
        Fsm(At(0), State("Roll",
            new RandomPercentBool { truePercentage = 0, storeBool = never, everyFrame = true },
            new RandomPercentBool { truePercentage = 50, storeBool = half, everyFrame = true }));
        int trues = 0;
        // The loop's update section runs after the body, so each count reads half.Value after that
        // iteration's step.
        for (int i = 0; i < 100; i++, trues += half.Value ? 1 : 0) {
            Frames(1);
            Assert.False(never.Value);
        }
        // 30..70 out of 100 is a wide band around the expected 50.
        Assert.InRange(trues, 30, 70);
    }
}
