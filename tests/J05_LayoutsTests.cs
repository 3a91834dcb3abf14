/*
 * Builds a batch of objects through a creator and a batch creator into a list, then checks where
 * the linear layout and the random-rect layout have put them in the parent's local space after one
 * frame. The linear test also starts a layout with no objects assigned and expects no exception.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J05_LayoutsTests : SceneTest {
    /// <summary>
    /// Wires a creator, with an inactive prefab parented under go, into a batch creator that writes
    /// count objects into a new list, and returns that list. The prefab's local position (9,9,3)
    /// shows that the layout overwrites all three coordinates, z included.
    /// </summary>
    static _GameObjectCollection Row(GameObject go, int count) {
        var creator = go.AddComponent<_SimpleGameObjectCreator>();
        creator.prefab = Inactive("unit");
        creator.prefab.transform.localPosition = new Vector3(9, 9, 3);
        creator.parent = go.transform;
        var batch = go.AddComponent<_GameObjectBatchCreator>();
        batch.creator = creator;
        batch.count = count;
        return batch.collection = go.AddComponent<_GameObjectList>();
    }

    [Fact]
    public void J05_LinearLayout_places_the_batch_at_Start_from_startPos_by_gap() {
        var go = Inactive("row");
        go.transform.position = new Vector3(10, 0, 0);
        var layout = go.AddComponent<_GameObjectsLinearLayout>();
        layout.objects = Row(go, 3);
        layout.startPos = new Vector2(1, 2);
        layout.gap = new Vector2(2, -1);
        go.SetActive(true);
        Frames(1);

        // Each position is startPos (1,2) plus k times gap (2,-1), giving (1,2), (3,1), (5,0). The
        // prefab's z of 3 ends up as 0.
        Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(3, 1, 0), new Vector3(5, 0, 0) },
            layout.objects.Select(o => o.transform.localPosition));
        // Local (5,0,0) plus the parent's world (10,0,0) gives (15,0,0), so the layout sets local
        // positions.
        Assert.Equal(new Vector3(15, 0, 0), layout.objects.Last().transform.position);
        Inactive("empty").AddComponent<_GameObjectsLinearLayout>().gameObject.SetActive(true);
        Frames(1);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J05_RectRandomLayout_scatters_the_batch_at_Start_inside_its_rect() {
        var go = Inactive("field");
        go.transform.position = new Vector3(50, 0, 0);
        var layout = go.AddComponent<_GameObjectsRectRandomLayout>();
        layout.objects = Row(go, 20);
        layout.rect = new Rect(-2, 1, 4, 3);
        go.SetActive(true);
        Frames(1);

        var at = layout.objects.Select(o => (Vector2)o.transform.localPosition).ToList();
        // Rect(-2,1,4,3) spans x -2..2 and y 1..4.
        Assert.All(at, p => Assert.True(layout.rect.Contains(p)));
        // With 20 random points, at least 16 distinct ones and points within one unit of each side
        // is a loose check of spread.
        Assert.True(at.Distinct().Count() > 15);
        Assert.True(at.Min(p => p.x) < -1 && at.Max(p => p.x) > 1 && at.Min(p => p.y) < 2 && at.Max(p => p.y) > 3);
    }
}
