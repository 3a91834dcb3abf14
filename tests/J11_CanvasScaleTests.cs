/*
 * Both canvas components have to set scaleFactor to the screen's pixels per world unit, read from
 * the camera, so one canvas unit stays one world unit. FixedViewRectWidth holds the view at 10
 * units.
 */
using UnityEngine;
using Xunit;

public class J11_CanvasScaleTests : SceneTest {
    [Fact]
    public void J11_Canvases_keep_one_canvas_unit_to_one_world_unit_as_the_view_changes() {
        var cam = MainCamera();
        cam.gameObject.AddComponent<_FixedViewRectWidth>().width = 10;
        var scale = new GameObject("ui", typeof(Canvas)).AddComponent<_AutoScaleCanvas>();
        var sync = new GameObject("hud", typeof(Canvas)).AddComponent<_AutoSyncCanvasSize>();
        (scale._camera, scale.canvas) = (cam, scale.GetComponent<Canvas>());
        (sync._camera, sync.canvas) = (cam, sync.GetComponent<Canvas>());
        try {
            Frames(2);
            Assert.Equal(108f, scale.canvas.scaleFactor, 3); // 1080 px over 10 units
            Assert.Equal(108f, sync.canvas.scaleFactor, 3);
            // Halving the screen width to 540 halves the pixels per unit to 54. The finally block
            // restores 1080.
            Screen.width = 540;
            Frames(2);
            Assert.Equal(54f, scale.canvas.scaleFactor, 3);
            Assert.Equal(54f, sync.canvas.scaleFactor, 3);
        } finally {
            Screen.width = 1080;
        }
    }
}
