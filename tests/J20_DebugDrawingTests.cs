/*
 * Checks debug drawing components and actions through Host.Lines, the recorded segments with
 * start, end and colour. Tests cover grid cells under the camera view, orientation rays, a gizmo
 * polyline, and FSM actions that redraw from their variables each frame; L turns one recorded line
 * into a tuple for comparison.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J20_DebugDrawingTests : SceneTest {
    static (Vector3, Vector3, Color) L(int i) => (Host.Lines[i].start, Host.Lines[i].end, Host.Lines[i].color);

    [Fact]
    public void J20_GridSpace_outlines_the_cells_under_the_view_and_the_view_as_the_camera_moves() {
        var cam = MainCamera(); // view -2.8125 .. 2.8125 by -5 .. 5
        var go = Inactive("map");
        var coords = go.AddComponent<_GridCoords>();
        var view = go.AddComponent<_GridMapMainCameraViewPort>();
        var map = go.AddComponent<_GridMap>();
        (map.gridCoords, map.viewPort, map.orignRect) = (coords, view, new Rect(0, 0, 2, 2));
        var dd = go.AddComponent<_DebugDrawGridSpace>();
        (dd.gridCoords, dd.viewPort) = (coords, view);
        // Activating only after the fields are assigned means they are in place before the
        // components first run.
        go.SetActive(true);
        Frames(1);
        // Eight lines: four yellow edges of the covered cells, then four red edges of the view,
        // each rectangle drawn left edge up, top, right edge down, bottom. With 2 by 2 cells, view
        // x -2.8125..2.8125 widens to -4..4 and y -5..5 to -6..6.
        Assert.Equal(8, Host.Lines.Count);
        Assert.Equal((new Vector3(-4, -6), new Vector3(-4, 6), Color.yellow), L(0));
        Assert.Equal((new Vector3(4, 6), new Vector3(4, -6), Color.yellow), L(2));
        Assert.Equal((new Vector3(-2.8125f, -5), new Vector3(-2.8125f, 5), Color.red), L(4));
        // Camera x 3 moves the view to 0.1875..5.8125, covered by cells 0..6.
        cam.transform.position = new Vector3(3, 0, -10);
        Frames(1);
        Assert.Equal((new Vector3(0, -6), new Vector3(0, 6), Color.yellow), L(0));
        Assert.Equal((new Vector3(6, 6), new Vector3(6, -6), Color.yellow), L(2));
    }

    [Fact]
    public void J20_OrientationRay_points_left_and_down_along_the_turned_axes() {
        var go = new GameObject("ship");
        go.transform.position = new Vector3(1, 1, 0);
        go.transform.rotation = Quaternion.Euler(0, 0, 90); // right is +y, up is -x
        var left = go.AddComponent<_DebugDrawOrientationRay>();
        (left.orientation, left.length) = (_DebugDrawOrientationRay.Orientation.left, 2);
        var down = go.AddComponent<_DebugDrawOrientationRay>();
        (down.orientation, down.length) = (_DebugDrawOrientationRay.Orientation.down, 2);
        Frames(1);
        // After the 90 degree turn left is -y, so (1,1) - 2 * (0,1) = (1,-1); down is +x, so (1,1)
        // + 2 * (1,0) = (3,1).
        Assert.True(Vector3.Distance(new Vector3(1, -1, 0), Host.Lines[0].end) < 1e-4f, Host.Lines[0].end.ToString());
        Assert.True(Vector3.Distance(new Vector3(3, 1, 0), Host.Lines[1].end) < 1e-4f, Host.Lines[1].end.ToString());
    }

    [Fact]
    public void J20_Polyline_gizmo_joins_consecutive_points_only_when_on_and_given_two() {
        var go = new GameObject("path");
        var line = go.AddComponent<_DrawGizmosPolyline2D>();
        (line.points, line.colorLine) = (go.AddComponent<_Vector2List>(), Color.green);
        line.points.vectors.Add(new Vector2(0, 0));
        // A single point makes no segment.
        Host.DrawGizmos();
        Assert.Empty(Host.Lines);
        line.points.vectors.AddRange(new[] { new Vector2(1, 0), new Vector2(1, 2) });
        Host.DrawGizmos();
        // Three points give two segments joining neighbours in list order.
        Assert.Equal(new[] { L(0), L(1) }, new[] {
            (new Vector3(0, 0), new Vector3(1, 0), Color.green), (new Vector3(1, 0), new Vector3(1, 2), Color.green) });
        Host.Lines.Clear();
        // With on false nothing is drawn.
        line.on = false;
        Host.DrawGizmos();
        Assert.Empty(Host.Lines);
    }

    [Fact]
    public void J20_Fsm_draws_its_rect_line_and_joystick_every_frame_from_its_variables() {
        var area = new FsmRect("area") { Value = new Rect(1, 2, 3, 4) };
        // The rect action's FsmRect only names area, so it reads the variable set below.
        var pm = Fsm(new GameObject("hud"), State("Debug",
            new DrawDebugRect { rect = new FsmRect("area"), color = Color.red },
            new DrawDebugLine2D { start = new Vector2(0, 0), end = new Vector2(5, 5), color = Color.yellow },
            new DebugDrawJoystick { joystickPosition = new Vector2(1, 1), joystickValue = new Vector2(0, -1), color = Color.green }));
        pm.Fsm.Variables.RectVariables = new[] { area };
        Frames(1);
        // Six lines: four rect edges, the 2D line, and one joystick segment from its position to
        // position plus value.
        Assert.Equal(6, Host.Lines.Count);
        // Rect (1,2,3,4) spans x 1..4 and y 2..6.
        Assert.Equal((new Vector3(1, 2), new Vector3(1, 6), Color.red), L(0));
        Assert.Equal((new Vector3(4, 6), new Vector3(4, 2), Color.red), L(2));
        Assert.Equal((new Vector3(0, 0), new Vector3(5, 5), Color.yellow), L(4));
        Assert.Equal((new Vector3(1, 1), new Vector3(1, 0), Color.green), L(5));
        // The next frame reads the new value, and the count staying six shows each frame's lines
        // replace the last ones.
        area.Value = new Rect(0, 0, 1, 1);
        Frames(1);
        Assert.Equal(6, Host.Lines.Count);
        Assert.Equal((new Vector3(1, 1), new Vector3(1, 0), Color.red), L(2));
    }
}
