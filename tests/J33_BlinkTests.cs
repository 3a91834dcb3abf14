/*
 * Checks blink actions, with Dt = 1/16 passed to each step. The first test runs a sprite alpha
 * blink and a material highlight blink of two loops each and checks them step by step. When the
 * state finishes, the starting alpha must come back. The second test runs endless color, UI image
 * and highlight blinks, then leaves the state by event. It checks which values keep their last
 * state and which are restored on exit. Highlight values are read from the Highlight and Color
 * Highlight material properties.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J33_BlinkTests : SceneTest {
    const float Dt = 1f / 16;

    [Fact]
    public void J33_blinks_flash_a_sprite_for_their_loops_then_finish_and_restore_its_alpha() {
        var go = new GameObject();
        var sr = go.AddComponent<SpriteRenderer>();
        sr.color = new Color(1, 1, 1, 0.75f);
        var mat = sr.material;
        var pm = Fsm(go, State("blink",
            new SpriteRendererBlink { startAlpha = 1, endAlpha = 0.25f, interval1 = 2 * Dt, interval2 = 4 * Dt, loops = 2 },
            new HighlightBlink { duration = 2 * Dt, loops = 2, highlightColor = Color.red }).On("FINISHED", "idle"), State("idle"));
        // (frames to step, alpha, highlight)
        foreach (var (n, a, h) in new[] { (1, 1f, 1f), (2, 0.25f, 0f), (2, 0.25f, 1f), (2, 1f, 0f), (2, 0.25f, 0f), (4, 0.25f, 0f) }) {
            Frames(n, Dt);
            Assert.Equal((a, h), (sr.color.a, mat.GetFloat("Highlight")));
            Assert.Equal("blink", pm.Fsm.ActiveStateName);
        }
        Assert.Equal(Color.red, mat.GetColor("Color Highlight"));
        // The state stays in blink until both blinks end. On the 14th step it finishes, and
        // leaving restores the starting alpha 0.75 and clears the highlight.
        Frames(1, Dt);
        Assert.Equal("idle", pm.Fsm.ActiveStateName);
        Assert.Equal(0.75f, sr.color.a);
        Assert.Equal(0f, mat.GetFloat("Highlight"));
    }

    [Fact]
    public void J33_endless_blinks_stop_when_the_state_is_left_and_restore_only_when_set() {
        var go = new GameObject();
        var sr = go.AddComponent<SpriteRenderer>();
        Image img = new GameObject().AddComponent<Image>(), kept = new GameObject().AddComponent<Image>();
        img.color = kept.color = new Color(1, 1, 1, 0.5f);
        var pm = Fsm(go, State("blink",
            new SpriteRendererColorBlink { color1 = Color.red, color2 = Color.green, interval = 2 * Dt, loops = -1 },
            new UIImageBlink { gameObject = Target(img.gameObject), startAlpha = 1, endAlpha = 0, interval1 = 2 * Dt, interval2 = 2 * Dt, loops = -1, restoreAlphaWhenExit = false },
            new UIImageBlink { gameObject = Target(kept.gameObject), startAlpha = 1, endAlpha = 0, interval1 = Dt, interval2 = Dt, loops = -1 },
            new HighlightBlink { duration = 2 * Dt, loops = -1, stopWhenExit = false }).On("STOP", "idle"), State("idle"));
        // The values after 43 and then 45 steps are two steps apart, one 2*Dt interval. So each
        // 2*Dt blink shows its opposite value: green then red, and 0 then 1.
        Frames(43, Dt);
        Assert.Equal((Color.green, 0f, 0f), (sr.color, img.color.a, sr.material.GetFloat("Highlight")));
        Frames(2, Dt);
        Assert.Equal((Color.red, 1f, 1f), (sr.color, img.color.a, sr.material.GetFloat("Highlight")));
        pm.Fsm.Event("STOP");
        // Eight steps after STOP, sr keeps red and img keeps alpha 1 because its
        // restoreAlphaWhenExit is false. kept, using the default, is back at its starting 0.5.
        Frames(8, Dt);
        Assert.Equal((Color.red, 1f, 1f), (sr.color, img.color.a, sr.material.GetFloat("Highlight")));
        Assert.Equal(0.5f, kept.color.a);
    }
}
