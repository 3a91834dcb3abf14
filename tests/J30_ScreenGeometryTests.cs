/*
 * Checks camera-view geometry actions for an orthographic camera on the 1080x1920 screen the
 * constructor sets. The first test reads the view rect and size, turns gaps into y values and
 * places objects at margins from the view edges. It also converts a screen point to world, sizes a
 * sprite to the view and picks left and right margins. The second test narrows the screen and
 * moves the camera, then expects every-frame actions to recompute from the new view. Margins fall
 * back to their minimums when the view gets too narrow.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J30_ScreenGeometryTests : SceneTest {
    public J30_ScreenGeometryTests() { Screen.width = 1080; Screen.height = 1920; }

    /// <summary>
    /// Margins is expected to give the full margins of 1 for a 5.625-wide view and the minimums
    /// 0.25 and 0.5 for a 3.75-wide one.
    /// </summary>
    static CalcLeftRightMargins Margins(FsmFloat l, FsmFloat r, bool everyFrame = false) => new CalcLeftRightMargins {
        minMarginSpan = 3, leftMargin = 1, minLeftMargin = 0.25f, rightMargin = 1, minRightMargin = 0.5f,
        storeLeftMargin = l, storeRightMargin = r, everyFrame = everyFrame };

    [Fact]
    public void J30_actions_measure_the_camera_view_and_place_and_size_objects_by_it() {
        var cam = new FsmGameObject { Value = MainCamera(5, 1, 2).gameObject }; // view x -1.8125..3.8125, y -3..7
        GameObject go = new GameObject(), a = new GameObject(), b = new GameObject();
        var sr = go.AddComponent<SpriteRenderer>();
        var view = new FsmRect();
        FsmFloat top = new FsmFloat(), bottom = new FsmFloat(), size = new FsmFloat(), l = new FsmFloat(), r = new FsmFloat();
        FsmVector2 port = new FsmVector2(), world = new FsmVector2();
        Fsm(go, State("s",
            new GetOrthographicViewRect { storeRect = view },
            new GetYByTopGap { topGap = 1, viewportRect = view, storeY = top },
            new GetYByBottomGap { bottomGap = 1, viewportRect = view, storeY = bottom },
            new SetTopMargin { target = Target(a), topMargin = 1 },
            new SetLeftMargin { target = Target(a), leftMargin = 0.5f },
            new SetBottomMargin { target = Target(b), bottomMargin = 1 },
            new SetRightMargin { target = Target(b), rightMargin = 0.5f },
            new GetOrthographicSize { camera = cam, storeSize = size },
            new GetOrthographicViewportSize { camera = cam, storeSize = port, multiply = 2 },
            new ScreenToWorldPoint2D { screenPoint = new Vector2(1080, 0), storeWorldPoint = world },
            new SetSpriteRenderWithScreenSize { horizontalExtent = 1 },
            Margins(l, r)));
        Frames(1);

        // Aspect 1080/1920 = 0.5625 times the height 10 of size 5 gives width 5.625. Centered on x
        // = 1, that spans -1.8125 to 3.8125.
        Assert.Equal(new Rect(-1.8125f, -3, 5.625f, 10), view.Value);
        // Gaps count inward from the view edges: top 7 - 1 = 6 and bottom -3 + 1 = -2.
        Assert.Equal(6, top.Value);
        Assert.Equal(-2, bottom.Value);
        // a sits 1 below the top and 0.5 right of the left edge, -1.8125 + 0.5. b mirrors this at
        // the bottom and right edges, 3.8125 - 0.5.
        Assert.Equal(new Vector3(-1.3125f, 6, 0), a.transform.position);
        Assert.Equal(new Vector3(3.3125f, -2, 0), b.transform.position);
        Assert.Equal(5, size.Value);
        Assert.Equal(new Vector2(5.625f, 10), port.Value);
        // Screen point (1080,0) is the screen's bottom-right corner, which maps to the view's
        // right and bottom edges.
        Assert.Equal(new Vector2(3.8125f, -3), world.Value);
        // The sprite width is the view width 5.625 plus horizontalExtent 1 on each side, 7.625,
        // and its height is the view height 10.
        Assert.Equal(new Vector2(7.625f, 10), sr.size);
        // A width of 5.625 leaves room for both full margins of 1, so no minimum is used.
        Assert.Equal((1f, 1f), (l.Value, r.Value));
    }

    [Fact]
    public void J30_every_frame_margins_follow_the_camera_and_narrow_screens_use_minimums() {
        var cam = MainCamera();
        var go = new GameObject();
        FsmFloat l = new FsmFloat(), r = new FsmFloat();
        var view = new FsmRect();
        Fsm(go, State("s", new SetTopMargin { topMargin = 1, everyFrame = true }, new SetRightMargin { rightMargin = 1, everyFrame = true },
            new GetOrthographicViewRect { storeRect = view, everyFrame = true }, Margins(l, r, true)));
        Frames(1);
        Assert.Equal((1f, 1f), (l.Value, r.Value));
        // The try/finally puts the width back even if an assertion fails, since Screen is static
        // state.
        try {
            Screen.width = 720; // 3.75 wide: 3 + 1 + 1 no longer fits
            cam.transform.position = new Vector3(2, 3, -10);
            Frames(1);
            // 720/1920 * 10 gives width 3.75. Centered on the camera at (2,3), the view spans x
            // 0.125..3.875 and y -2..8.
            Assert.Equal(new Rect(0.125f, -2, 3.75f, 10), view.Value);
            // go's every-frame margins recompute from the moved view: y is 8 - 1 = 7 and x is
            // 3.875 - 1 = 2.875.
            Assert.Equal(new Vector3(2.875f, 7, 0), go.transform.position);
            Assert.Equal((0.25f, 0.5f), (l.Value, r.Value));
        } finally { Screen.width = 1080; }
    }
}
