/*
 * Checks UI actions across three states. Score formats numbers into strings, writes and colors a
 * label, and moves its RectTransform. Icon sets an image sprite at native size and then its
 * height, and Shown, entered by event, swaps the sprite by a bool and hides the image. One SetText
 * targets an object with no Text component, yet the machine still reaches Icon.
 */
using System.Globalization;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shorthands of the J34-J39 action tests.
public class J34_UITests : SceneTest {
    /// <summary>
    /// Casts the transform to RectTransform. This holds here because label and icon are created
    /// with a RectTransform, and the cast would throw on a plain Transform.
    /// </summary>
    static RectTransform Rt(GameObject go) => (RectTransform)go.transform;

    [Fact]
    public void J34_UI_actions_fill_a_label_then_set_and_hide_an_icon() {
        var culture = CultureInfo.CurrentCulture;
        // en-US fixes the comma grouping and dollar sign expected below, and the old culture is
        // put back after the step.
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        var label = new GameObject("label", typeof(RectTransform));
        var text = label.AddComponent<Text>();
        var icon = new GameObject("icon", typeof(RectTransform));
        var image = icon.AddComponent<Image>();
        image.color = Color.red;
        Sprite coin = Sprite.Create(new Rect(0, 0, 64, 32), Vector2.zero), on = Sprite.Create(new Rect(), Vector2.zero);
        FsmString score = new FsmString(), price = new FsmString();
        // SetRectTransformPosY runs after the anchored position is set to (10,20) and replaces
        // only y, so the label ends at (10,-40).
        var pm = Fsm(label,
            State("Score", new IntToStringWithComma { value = 1234567, storeString = score },
                new IntToCurrencyString { value = 1500, storeString = price, digits = 0 },
                new SetText { text = score }, new SetText { gameObject = Target(new GameObject("bare")), text = "x" }, new SetTextColor { color = Color.yellow },
                new SetRectTransformAnchoredPosition { anchoredPosition = new Vector2(10, 20) },
                new SetRectTransformPosY { posY = -40 }).On("FINISHED", "Icon"),
            State("Icon", new SetImageSpriteVariable { gameObject = Target(icon), sprite = new FsmObject { Value = coin }, setNativeSize = true },
                new SetRectTransformHeight { gameObject = Target(icon), height = 50 }).On("SHOW", "Shown"),
            State("Shown", new SetBoolImage { button = Target(icon), trueImage = on, falseImage = coin, value = true },
                new HideUIImage { gameObject = Target(icon), hide = true }));
        try { Frames(1); } finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal(("1,234,567", "$1,500", Color.yellow), (text.text, price.Value, text.color));
        Assert.Equal(new Vector2(10, -40), Rt(label).anchoredPosition);
        // setNativeSize makes the icon 64x32 from the coin's rect, and the later height action
        // makes it 64x50.
        Assert.Equal(("Icon", coin, new Vector2(64, 50)), (pm.Fsm.ActiveStateName, image.sprite, Rt(icon).sizeDelta));
        // The assertions follow the event with no step in between, so Shown's actions must run
        // inside the Event call.
        pm.Fsm.Event("SHOW");
        // value true picks trueImage, which is on, and hiding sets alpha 0 while keeping the red.
        Assert.Equal((on, new Color(1, 0, 0, 0)), (image.sprite, image.color));
    }
}
