/*
 * Covers depth ordering by height on screen. _Y2Order sets a sorting order from the shadow's y,
 * and _ShadowY2BodyOrder gives the body the same order. The second test checks that a top-down
 * shadow child follows its body at a fixed world offset, copies its sprite, and draws with its own
 * tint, sorting layer and order.
 */
using UnityEngine;
using Xunit;

public class J12_DepthOrderTests : SceneTest {
    [Fact]
    public void J12_Body_draws_at_the_depth_its_shadow_takes_from_its_ground_y() {
        var shadow = new GameObject("shadow", typeof(SpriteRenderer), typeof(_Y2Order));
        var body = new GameObject("body", typeof(SpriteRenderer));
        var link = new GameObject("missile").AddComponent<_ShadowY2BodyOrder>();
        (link.body, link.shadow) = (body, shadow);
        shadow.transform.position = new Vector3(0, -2.5f, 0);
        body.transform.position = new Vector3(0, 3.7f, 0);
        Frames(1);
        // The shadow at y -2.5 gets order 2, and the body at y 3.7 takes that same 2 rather than
        // an order from its own y.
        Assert.Equal((2, 2), (shadow.GetComponent<SpriteRenderer>().sortingOrder, body.GetComponent<SpriteRenderer>().sortingOrder));
        shadow.transform.position = new Vector3(0, 3.7f, 0);
        Frames(1);
        // Raising the shadow to y 3.7 lowers both orders to -3, so a higher y draws further back.
        Assert.Equal((-3, -3), (shadow.GetComponent<SpriteRenderer>().sortingOrder, body.GetComponent<SpriteRenderer>().sortingOrder));
    }

    [Fact]
    public void J12_TopDownShadow_follows_the_body_at_its_world_offset_with_its_sprite_tint_and_layer() {
        var body = new GameObject("bee");
        var s = body.AddComponent<_TopDownShadow2D>();
        s.prefabShadow = new GameObject("shadow", typeof(SpriteRenderer));
        (s.offset, s.color, s.shadowOrderInLayer) = (new Vector2(0.5f, -1), new Color(0, 0, 0, 0.5f), -1);
        var sprite = Sprite.Create(new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100);
        body.GetComponent<SpriteRenderer>().sprite = sprite;
        body.transform.position = new Vector3(1, 2, 0);
        Frames(1);
        var sr = body.transform.GetChild(0).GetComponent<SpriteRenderer>();
        // The body's (1,2) plus the offset (0.5,-1) gives (1.5,1).
        Assert.Equal(new Vector3(1.5f, 1, 0), sr.transform.position);
        Assert.Equal((sprite, new Color(0, 0, 0, 0.5f), "Shadow", -1), (sr.sprite, sr.material.color, sr.sortingLayerName, sr.sortingOrder));

        sprite = Sprite.Create(new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f), 100);
        body.GetComponent<SpriteRenderer>().sprite = sprite;
        body.transform.position = new Vector3(3, 2, 0);
        body.transform.rotation = Quaternion.Euler(0, 0, 90);
        Frames(1);
        // After a 90 degree turn the shadow is still offset in world axes, at (3.5,1), and not
        // rotated with the body.
        Assert.True(Vector3.Distance(new Vector3(3.5f, 1, 0), sr.transform.position) < 1e-4f);
        Assert.Same(sprite, sr.sprite);
        // The new sprite is copied onto the same single shadow, so the shadow is not created
        // again.
        Assert.Equal(1, body.transform.childCount);
    }
}
