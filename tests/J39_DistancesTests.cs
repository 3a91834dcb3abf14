/*
 * Moves an enemy frame by frame and checks which distance events a watching FSM sends, and when.
 * Step places the enemy, runs one frame and returns the state name joined to far, so each
 * assertion reads like "AlertFalse".
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J39_DistancesTests : SceneTest {
    [Fact]
    public void J39_Guard_watches_an_enemy_alerts_when_near_and_gives_up_when_it_leaves() {
        GameObject guard = At(0), enemy = At(5);
        var far = new FsmBool { Value = true };
        var pm = Fsm(guard,
            State("Watch", new CheckDistance { target2 = G(enemy), shorterThan = 2, eventShoter = E("NEAR"), longerThan = 8, eventLonger = E("FAR"), everyFrame = true })
                .On("NEAR", "Alert").On("FAR", "Gone"),
            State("Alert", new IsDistanceGreaterThan { gameObject = G(guard), origin = G(enemy), distance = 3, isGreater = E("LOST"), storeResult = far, everyFrame = true })
                .On("LOST", "Watch"),
            State("Gone"));
        string Step(float x, float y) {
            enemy.transform.position = new Vector3(x, y, 0);
            Frames(1);
            return pm.Fsm.ActiveStateName + far.Value;
        }
        // The implied distances are 5, 1.5, 4 and 9. A distance of 5, between 2 and 8, stays in
        // Watch. 1.5 is under 2, so NEAR fires, and Alert's check in the same step stores far
        // false because 1.5 is not over 3. 4 is over 3, so LOST fires, and 9 is over 8, so FAR
        // fires.
        Assert.Equal("WatchTrue", Step(5, 0));
        Assert.Equal("AlertFalse", Step(0, 1.5f));
        Assert.Equal("WatchTrue", Step(4, 0));
        Assert.Equal("GoneTrue", Step(0, -9));
    }

    [Fact]
    public void J39_Unset_limits_send_nothing_and_a_single_check_does_not_repeat() {
        var enemy = At(2);
        PlayMakerFSM Checker(params FsmStateAction[] checks) => Fsm(At(0), State("Check", checks).On("FAR", "X").On("NEAR", "X"), State("X"));
        // The first check sets no limits and must send nothing. The second has no everyFrame, so
        // it checks only while the enemy is not yet past 3, and must not fire later when the enemy
        // is at 10. witness, with limit 1 and the same starting enemy position, shows that a check
        // does fire when its limit is met.
        var pm = Checker(new CheckDistance { target2 = G(enemy), eventLonger = E("FAR"), eventShoter = E("NEAR") },
            new CheckDistance { target2 = G(enemy), longerThan = 3, eventLonger = E("FAR") });
        var witness = Checker(new CheckDistance { target2 = G(enemy), longerThan = 1, eventLonger = E("FAR") });
        Frames(1);
        enemy.transform.position = new Vector3(10, 0, 0);
        Frames(2);
        Assert.Equal(("Check", "X"), (pm.Fsm.ActiveStateName, witness.Fsm.ActiveStateName));
    }
}
