/*
 * Exercises the progress types: Progressor range and clamping rules, SensitiveProgressor's change
 * callback, and the _Progressor component driven by PlayMaker actions and refilled by
 * _ProgressPeriodicallyStep. The FSM tests chain set, step, check and reset actions by events,
 * then compare active states, the stored FsmInt and component progress after frames or simulated
 * seconds.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using SELDELOR;
using UnityEngine;
using Xunit;

public class J18_ProgressTests : SceneTest {

    [Fact]
    public void J18_energy_bar_set_stepped_refilled_over_time_checked_and_reset_by_actions() {
        var bar = new GameObject("energy");
        var energy = bar.AddComponent<_Progressor>();
        // The refill adds 2 every 1 s; ChangeProgressPeriodicallyStep retunes it later.
        var refill = bar.AddComponent<_ProgressPeriodicallyStep>();
        (refill.energyBar, refill.interval, refill.step) = (energy, 1, 2);
        var e = Target(bar);
        var pm = Fsm(new GameObject("game"),
            State("Set", new SetProgessorInt { goProgressor = e, min = 0, max = 10, progress = 4, step = 3 }).On("FINISHED", "Step"),
            State("Step", new StepIntProgressor { progressor = e, storeProgress = new FsmInt("p") }).On("FINISHED", "Wait"),
            State("Wait").On("CHECK", "Check"),
            State("Check", new IsProgressDone { gameObject = e, isTrue = E("FULL"), isFalse = E("NOT") }).On("FULL", "Full").On("NOT", "Wait"),
            State("Full", new ResetIntProgress { progressor = e }, new ChangeProgressPeriodicallyStep { progressor = e, step = 5 }).On("FINISHED", "Get"),
            State("Get", new GetProgressInt { gameObject = e, storeProgress = new FsmInt("p") }));
        // The actions' storeProgress only names p; the values land in this instance, so the FSM's
        // variable list must hold it.
        var p = new FsmInt("p");
        pm.Fsm.Variables.IntVariables = new[] { p };
        Frames(1);
        // Set gives 4 in 0..10 with step 3, and Step raises it to 7.
        Assert.Equal(7, p.Value);
        pm.Fsm.Event("CHECK");
        Assert.Equal("Wait", pm.Fsm.ActiveStateName);
        // Two refills at 1 s and 2 s would reach 7 + 2 + 2 = 11, which clamps to 10.
        Host.Run(2.5f);
        Assert.Equal(10, energy.Progress);
        pm.Fsm.Event("CHECK");
        // Full resets to the min 0 and changes the refill step to 5; Get then stores 0.
        Assert.Equal("Get", pm.Fsm.ActiveStateName);
        Assert.Equal(0, p.Value);
        Host.Run(1f);
        // One more second adds the new step of 5.
        Assert.Equal(5, energy.Progress);
    }

    [Fact]
    public void J18_Progressor_starts_at_min_and_clamps_both_ways_in_rising_and_falling_ranges() {
        var p = new Progressor(5, 10) { StepSize = -2 };
        Assert.True(p.Progress == 5 && p.IsBeginning() && !p.IsEnd() && p.Ratio == 0);
        // StepSize is -2, yet Step() moves 5 to 7, toward To, so only the size counts for a plain
        // step.
        p.Step();
        Assert.Equal(7, p.Progress);
        p.Progress = 20;
        Assert.True(p.Progress == 10 && p.IsEnd() && p.Ratio == 1);
        // An explicit step is added as given: -100 drops below 5 and clamps to From.
        p.Step(-100);
        Assert.Equal(5, p.Progress);

        // Falling range 10 to 5: progress starts at 10, Step moves toward 5 (10 to 8), and Ratio
        // is (10 - 8) / (10 - 5) = 0.4.
        var down = new Progressor(10, 5) { StepSize = 2 };
        Assert.True(down.Progress == 10 && down.IsBeginning());
        down.Step();
        Assert.True(down.Progress == 8 && !down.IsBeginning());
        Assert.Equal(0.4f, down.Ratio, 4);
        down.Progress = 0;
        Assert.True(down.Progress == 5 && down.IsEnd());
        down.Progress = 99;
        Assert.Equal(10, down.Progress);
        // Ratio 0.4 maps back to 10 - 0.4 * 5 = 8.
        down.Ratio = 0.4f;
        Assert.Equal(8, down.Progress);
        // Moving To to 20 makes the range 10..20, so progress 8 is clamped up to 10.
        down.To = 20;
        Assert.Equal(10, down.Progress);
    }

    [Fact]
    public void J18_SensitiveProgressor_reports_each_change_with_its_clamped_value() {
        var p = new SensitiveProgressor(0, 3) { StepSize = 1 };
        var seen = new System.Collections.Generic.List<int>();
        p.onChange = x => seen.Add(x.Progress);
        p.Step();
        p.Step(5);
        p.Progress = -1;
        p.Ratio = 2f / 3;
        p.Restart();
        // Each report is the clamped value: Step gives 1, Step(5) clamps to 3, -1 clamps to 0,
        // Ratio 2/3 of 0..3 gives 2, and Restart returns to 0.
        Assert.Equal(new[] { 1, 3, 0, 2, 0 }, seen);
    }

    [Fact]
    public void J18_countdown_set_by_action_steps_down_to_done_and_a_given_step_overrides_the_size() {
        var bar = new GameObject("timer");
        var timer = bar.AddComponent<_Progressor>();
        var e = Target(bar);
        var done = new FsmBool();
        var pm = Fsm(new GameObject("game"),
            State("Set", new SetProgessorInt { goProgressor = e, min = 10, max = 0, progress = 6, step = 4 }).On("FINISHED", "Check"),
            State("Check", new IsProgressDone { gameObject = e, isTrue = E("DONE"), isFalse = E("NOT") }).On("NOT", "Step").On("DONE", "Done"),
            State("Step", new StepIntProgressor { progressor = e, isProgressDone = done }).On("FINISHED", "Check"),
            State("Done").On("BACK", "Back"),
            State("Back", new StepIntProgressor { progressor = e, step = 3 }));
        // Countdown 10 to 0 from 6 with step 4: 6 to 2 to 0 (clamped), all looping through Check
        // and Step in one frame.
        Frames(1);
        Assert.Equal("Done", pm.Fsm.ActiveStateName);
        Assert.True(timer.Progress == 0 && done.Value);
        pm.Fsm.Event("BACK");
        // The given step 3 is added as is and overrides size 4, so progress moves from 0 back to
        // 3.
        Assert.Equal(3, timer.Progress);
    }
}
