/*
 * Checks that the game-object collection and the Vector2 list act as ordered lists that keep
 * duplicates and nulls, remove only the first equal entry, and enumerate every stored item. The
 * first test also shows that an entry put in the list before activation survives activation and
 * stays ahead of later additions.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class J04_CollectionsTests : SceneTest {
    /// <summary>
    /// Counts by walking the non-generic IEnumerable, so the result comes from enumeration and not
    /// from a Count property. For inspector, b, a, null it returns 4, with the null counted.
    /// </summary>
    static int Count(IEnumerable items) {
        int n = 0;
        foreach (object _ in items) n++;
        return n;
    }

    [Fact]
    public void J04_GameObjectList_keeps_order_and_duplicates_and_removes_the_first_match() {
        var go = Inactive("bag");
        go.AddComponent<_GameObjectList>().list.Add(new GameObject("set in the inspector"));
        go.SetActive(true);
        // The component was added as _GameObjectList, so this lookup finds that list through its
        // collection type.
        var col = go.GetComponent<_GameObjectCollection>();
        GameObject a = new GameObject("a"), b = new GameObject("b");
        col.Add(a); col.Add(b); col.Add(a); col.Add(null);

        // Before this call the list is inspector, a, b, a, null. Only the first a goes, which
        // leaves inspector, b, a, null.
        Assert.True(col.Remove(a));
        Assert.False(col.Remove(new GameObject("c")));
        Assert.Equal(new[] { "set in the inspector", "b", "a", null }, col.Select(o => o?.name));
        Assert.Equal(4, Count(col));
        Assert.True(col.Contains(a) && col.Contains(null));
        col.Clear();
        Assert.DoesNotContain(b, col);
        Assert.Equal(0, col.Count);
    }

    [Fact]
    public void J04_Vector2List_keeps_order_and_duplicates_and_removes_the_first_equal_point() {
        var points = new GameObject("line").AddComponent<_Vector2List>();
        points.Add(Vector2.one); points.Add(Vector2.up); points.Add(Vector2.one);
        Assert.True(points.Remove(Vector2.one));
        Assert.False(points.Remove(Vector2.zero));
        Assert.Equal(new[] { Vector2.up, Vector2.one }, points.Select(p => p));
        Assert.Equal(2, Count(points));
    }
}
