/*
 * Checks sprite renderer actions. In the first test, one state dresses a renderer with a sprite,
 * color, flip, sorting order and layer, a size and an indexed sprite pick. A second object's state
 * copies the sprite, color and order from it on each step. The second test hides and disables a
 * renderer, switches its sprite from a bool and syncs only alpha onto a follower, then undoes the
 * hide through an event. The last checks that random flips and random sprite choices vary over
 * thirty objects and come only from the given array.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J32_SpriteRendererTests : SceneTest {
    /// <summary>
    /// Each call makes a distinct sprite, so the tests tell sprites apart by reference.
    /// </summary>
    static Sprite NewSprite() => Sprite.Create(new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100);

    /// <summary>
    /// SR makes a fresh object with a SpriteRenderer set to the given starting color.
    /// </summary>
    static SpriteRenderer SR(Color color) {
        var sr = new GameObject().AddComponent<SpriteRenderer>();
        sr.color = color;
        return sr;
    }

    [Fact]
    public void J32_sprite_actions_dress_a_renderer_and_a_shadow_follows_it() {
        Sprite s1 = NewSprite(), s2 = NewSprite(), s3 = NewSprite();
        SpriteRenderer sr = SR(Color.white), shadow = SR(Color.black);
        var order = new FsmInt();
        var picked = new FsmObject();
        var hero = new FsmGameObject { Value = sr.gameObject };
        // GetOrderInLayer comes after SetOrderInLayer, so order reads back 3.
        Fsm(sr.gameObject, State("dress",
            new SetSprite { sprite = new FsmObject { Value = s1 } },
            new SetSpriteRendererColor { color = Color.red },
            new SetSpriteRendererFlipX { flip = true },
            new SetOrderInLayer { orderInLayer = 3 },
            new SetSortingLayer { sortingLayer = "Fore" },
            new GetOrderInLayer { storeOrder = order },
            new SizeSpriteRendererSize { size = new Vector2(2, 1) },
            new PickSprite { index = 4, sprites = new FsmArray { Values = new object[] { s1, s2, s3 } }, storeSprite = picked }));
        Fsm(shadow.gameObject, State("sync",
            new SyncSpriteOrder { gameObject = hero }, new SyncSpriteRendererColor { target = hero }, new SyncSpriteRendererSprite { target = hero }));
        Frames(1);
        Assert.Equal((s1, Color.red, true, "Fore", 3, 3, new Vector2(2, 1)),
            (sr.sprite, sr.color, sr.flipX, sr.sortingLayerName, sr.sortingOrder, order.Value, sr.size));
        // Index 4 into the three-sprite array gives s2: 4 wraps around to 1.
        Assert.Same(s2, picked.Value);
        Assert.Equal((s1, Color.red, 3), (shadow.sprite, shadow.color, shadow.sortingOrder));

        (sr.sprite, sr.color, sr.sortingOrder) = (s3, Color.green, 7);
        // The second step shows the shadow picking up the hero's new sprite, color and order, so
        // these syncs run on every step.
        Frames(1);
        Assert.Equal((s3, Color.green, 7), (shadow.sprite, shadow.color, shadow.sortingOrder));
    }

    [Fact]
    public void J32_hide_enable_and_bool_sprite_switch_a_renderer_and_alpha_sync_keeps_rgb() {
        Sprite on = NewSprite(), off = NewSprite();
        SpriteRenderer sr = SR(new Color(1, 0, 0, 0.5f)), follower = SR(Color.green);
        var lit = new FsmBool { Value = true };
        // hide sets alpha 0 and disables the renderer. SetBoolSprite repeats every step, so
        // changing lit swaps the sprite.
        var pm = Fsm(sr.gameObject,
            State("hide", new HideSprite { hide = true }, new EnableSpriteRenderer { enabled = false },
                new SetBoolSprite { trueSprite = on, falseSprite = off, value = lit, everyFrame = true }).On("SHOW", "show"),
            State("show", new HideSprite { hide = false }, new EnableSpriteRenderer()));
        Fsm(follower.gameObject, State("s", new SyncSpriteRendererAlpha { target = new FsmGameObject { Value = sr.gameObject } }));
        Frames(1);
        // Hiding drops alpha from 0.5 to 0 and keeps red. The follower copies only that alpha and
        // keeps its green.
        Assert.Equal((new Color(1, 0, 0, 0), false, on), (sr.color, sr.enabled, sr.sprite));
        Assert.Equal(new Color(0, 1, 0, 0), follower.color);
        lit.Value = false;
        Frames(1);
        Assert.Same(off, sr.sprite);
        pm.Fsm.Event("SHOW");
        Frames(1);
        // Unhiding gives alpha 1, not the earlier 0.5, and the follower's alpha returns to 1 with
        // it. EnableSpriteRenderer with default fields turns the renderer back on.
        Assert.Equal((Color.red, true, Color.green), (sr.color, sr.enabled, follower.color));
    }

    [Fact]
    public void J32_random_flips_and_sprites_vary_over_objects_and_come_from_the_array() {
        var all = new object[] { NewSprite(), NewSprite(), NewSprite() };
        // Each object is paired with the variable that receives its RandomSprite pick.
        var made = Enumerable.Range(0, 30).Select(_ => (sr: SR(Color.white), stored: new FsmObject())).ToArray();
        foreach (var m in made)
            Fsm(m.sr.gameObject, State("s", new RandomFlipSpriteRendererX(), new SetRandomSprite { sprites = new FsmArray { Values = all } },
                new RandomSprite { sprites = new FsmArray { Values = all }, storeSprite = m.stored }));
        Frames(1);
        // Both flip values must appear among the 30 renderers.
        Assert.Equal(2, made.Select(m => m.sr.flipX).Distinct().Count());
        // Both the set sprites and the stored picks must cover exactly the three sprites. Ordering
        // the distinct ones by their index in all lets them be compared with all.
        foreach (var picks in new[] { made.Select(m => (object)m.sr.sprite), made.Select(m => (object)m.stored.Value) })
            Assert.Equal(all, picks.Distinct().OrderBy(p => System.Array.IndexOf(all, p)));
    }
}
