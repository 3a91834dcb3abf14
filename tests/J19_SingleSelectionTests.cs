/*
 * Checks that _SimpleGroup holds at most one selection and calls Select and Deselect on IGroupItem
 * components in order, while objects without one can still be selected. Item logs each call as a
 * letter so the order can be asserted.
 */
using UnityEngine;
using Xunit;

public class J19_SingleSelectionTests : SceneTest {
    class Item : MonoBehaviour, IGroupItem {
        public string log = "";
        public void Select() => log += "S";
        public void Deselect() => log += "D";
    }

    [Fact]
    public void J19_Group_keeps_one_selection_and_tells_items_in_order() {
        var group = new GameObject("choices").AddComponent<_SimpleGroup>();
        var a = new GameObject("a").AddComponent<Item>();
        var b = new GameObject("b").AddComponent<Item>();
        var plain = new GameObject("plain");
        Frames(1);
        group.Select(a.gameObject);
        // Selecting the current selection again makes no call.
        group.Select(a.gameObject);
        Assert.Equal(("S", ""), (a.log, b.log));
        group.Select(b.gameObject);
        Assert.Equal(("SD", "S", b.gameObject), (a.log, b.log, group.CurrentSelection));
        // An object without IGroupItem still becomes the selection; only b gets its Deselect.
        group.Select(plain);
        Assert.Equal(("SD", plain), (b.log, group.CurrentSelection));
        group.Select(a.gameObject);
        group.DeSelect();
        // A second DeSelect with nothing selected makes no call.
        group.DeSelect();
        Assert.Equal("SDSD", a.log);
        Assert.Null(group.CurrentSelection);
    }
}
