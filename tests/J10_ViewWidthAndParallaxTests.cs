/*
 * Checks that the fixed-view-width component keeps the orthographic view a given number of units
 * wide as the screen aspect changes. It also checks that a parallax layer moves against the camera
 * at its rate: the camera's move of (4,2) shifts the layer by -0.5 times that, from (1,1,5) to
 * (-1,0,5), with z kept.
 */
using SELDELOR;
using UnityEngine;
using Xunit;

public class J10_ViewWidthAndParallaxTests : SceneTest {
    [Fact]
    public void J10_Camera_keeps_its_view_width_at_any_aspect_and_a_layer_scrolls_against_it() {
        var cam = MainCamera();
        cam.gameObject.AddComponent<_FixedViewRectWidth>().width = 9;
        var layer = new GameObject("far").AddComponent<_ParallaxLayer>();
        layer.scrollingRate = 0.5f;
        layer.transform.position = new Vector3(1, 1, 5);
        Frames(1);
        Assert.Equal(8f, cam.orthographicSize, 4); // 9 / (1080 / 1920) / 2
        cam.transform.position = new Vector3(4, 2, -10);
        Frames(2);
        Assert.Equal(new Vector3(-1, 0, 5), layer.transform.position);
        try {
            (Screen.width, Screen.height) = (1920, 1080);
            Frames(1);
            Assert.Equal(9f, cam.OrthographicViewRect().width, 4);
        } finally {
            (Screen.width, Screen.height) = (1080, 1920);
        }
    }
}
