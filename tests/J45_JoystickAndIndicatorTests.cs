/*
 * Drives PlayMaker FSMs built in code through one-frame steps of the shared scene host. One test
 * checks a joystick-clamping action feeding a steering indicator. The other checks an indicator
 * that marks where the player-to-target line crosses the camera edge.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J45_JoystickAndIndicatorTests : SceneTest {
    /// <summary>
    /// Passes when the two vectors differ by less than 1e-4 in length, and uses the actual value as
    /// the failure message. Vector3 positions convert to Vector2 here, so z is ignored.
    /// </summary>
    static void Near(Vector2 expected, Vector2 actual) => Assert.True((expected - actual).magnitude < 1e-4f, actual.ToString());

    [Fact]
    public void J45_a_drag_moves_the_clamped_joystick_value_and_the_indicator_points_along_it() {
        var player = new GameObject("player");
        player.transform.position = new Vector3(1, 1, 0);
        var arrow = new GameObject("arrow");
        arrow.transform.position = new Vector3(1, 2.5f, 0);
        var joy = new FsmVector2("joy") { Value = new Vector2(0, 0.5f) };
        var dir = new FsmVector2("dir");
        Fsm(arrow,
            State("Joystick", new UpdateJoystick { dragDelta = new Vector2(0, 2), joystickValue = joy, maxRadius = 1f, storeJoystickValue = joy }).On("FINISHED", "Steer"),
            State("Steer", new WelvaLixIndicater { gameObject = new FsmGameObject { Value = player }, steer = joy, maxRadius = 2f, storeDirection = dir }));
        Frames(1);
        // The stored value (0, 0.5) plus the drag (0, 2) gives (0, 2.5), and the radius of 1 cuts
        // it to (0, 1).
        Near(new Vector2(0, 1), joy.Value);
        // (1, 3) is the player at (1, 1) plus (0, 2), the steer value times maxRadius 2.
        Near(new Vector2(1, 3), arrow.transform.position);
        Near(Vector2.up, dir.Value);
        Assert.Equal(90, arrow.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void J45_Indicator_shows_where_the_line_to_the_target_leaves_the_view_only_while_it_is_out_of_view() {
        MainCamera();
        var bee = new GameObject("bee");
        bee.transform.position = new Vector3(4, 10, 0);
        var mark = new GameObject("mark");
        var sr = mark.AddComponent<SpriteRenderer>();
        sr.enabled = false;
        Fsm(mark, State("Show", new Indicator { from = new FsmGameObject { Value = new GameObject("player") }, to = new FsmGameObject { Value = bee } }));
        Frames(1);
        Assert.True(sr.enabled);
        // A size-5 camera at the origin shows y from -5 to 5. The line from the player at the
        // origin to (4, 10) leaves the view at y = 5, where x = 2.
        Near(new Vector2(2, 5), mark.transform.position);
        bee.transform.position = new Vector3(1, 1, 0);
        Frames(1);
        Assert.False(sr.enabled);
    }
}
