/*
 * Assembles a grid map from unit cells, a camera viewport with inflation, a cell dictionary, a
 * cell manager that makes cells from a tagged prefab, and a component that deletes cells when the
 * map goes. The test checks which cells exist as the camera moves, that cells still in view are
 * reused, and that all are destroyed with the map. The second test checks that GridCoords answers
 * null or Rect.zero before Reset, and then maps points relative to its transform.
 */
using System.Collections.Generic;
using System.Linq;
using SELDELOR;
using UnityEngine;
using Xunit;

public class J06_GridMapTests : SceneTest {
    /// <summary>
    /// Gathers the dictionary's indexes into a set, so comparisons ignore order.
    /// </summary>
    static HashSet<Index> Keys(_CellDictionary d) => new HashSet<Index>(d.Select(p => p.Key));

    [Fact]
    public void J06_GridMap_makes_and_removes_cells_as_the_camera_moves() {
        var cam = MainCamera(2); // sees x -1.125..1.125, y -2..2
        var cell = new GameObject("cell") { tag = "Cell" };
        var map = Inactive("map");
        var gm = map.AddComponent<_GridMap>();
        gm.orignRect = new Rect(0, 0, 1, 1);
        gm.gridCoords = map.AddComponent<_GridCoords>();
        var view = map.AddComponent<_GridMapMainCameraViewPort>();
        view.inflation = 0.5f;
        gm.viewPort = view;
        var cells = map.AddComponent<_CellDictionary>();
        var creator = map.AddComponent<_SimpleGameObjectCreator>();
        creator.prefab = cell;
        var center = map.AddComponent<_SimpleCellCenter>();
        center.creator = creator; center.cells = cells;
        gm.cellManager = center;
        var del = map.AddComponent<_SimplyDeleteAllCellsOnDestroy>();
        del.creator = creator; del.cells = cells;
        map.SetActive(true);

        Frames(1);
        // The expected 4 by 6 grid is the view widened by 0.5 on each side: x -1.625..1.625 floors
        // to columns -2..1, and y -2.5..2.5 to rows -3..2.
        Assert.True(Keys(cells).SetEquals(new Grid(-2, -3, 4, 6).All()));
        // 25 tagged objects are the 24 cells plus the prefab itself, which also carries the tag.
        Assert.Equal(25, GameObject.FindGameObjectsWithTag("Cell").Length);
        var before = cells.ToDictionary(p => p.Key, p => p.Value);

        // One unit to the right moves the columns to -1..2. Column -2 leaves the view and column 2
        // enters it.
        cam.transform.position += new Vector3(1, 0, 0);
        Frames(1);
        Assert.True(Keys(cells).SetEquals(new Grid(-1, -3, 4, 6).All()));
        Assert.Equal(25, GameObject.FindGameObjectsWithTag("Cell").Length);
        // Cells in the dropped column compare equal to null because they were destroyed. Every
        // other cell must be the same instance as before.
        foreach (var p in before)
            if (p.Key.x == -2) Assert.True(p.Value == null);
            else Assert.Same(p.Value, cells.First(c => c.Key.Equals(p.Key)).Value);

        var left = cells.Select(p => p.Value).ToList();
        // Destroying the map has to take every remaining cell with it, without throwing.
        Object.Destroy(map);
        Frames(1);
        Assert.All(left, g => Assert.True(g == null));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J06_GridCoords_answers_only_once_reset_and_follows_its_transform() {
        var c = new GameObject("coords").AddComponent<_GridCoords>();
        Assert.Null(c.FindIndex(Vector2.zero));
        Assert.Null(c.IntersectedGrid(new Rect(0, 0, 5, 5)));
        Assert.Equal(Rect.zero, c.FindRect(Vector2.one));

        // Cell (0,0) is now the rect (0,0,2,1). Point (-0.5,0.5) floors to column -1.
        c.Reset(new IndexAndRect(new Rect(0, 0, 2, 1)));
        Assert.Equal(new Index(-1, 0), c.FindIndex(new Vector2(-0.5f, 0.5f)));
        c.transform.position = new Vector3(1, 0, 9);
        // With the transform at x 1, point (0.5,0.5) is local (-0.5,0.5), still in column -1. The
        // transform's z of 9 has no effect.
        Assert.Equal(new Index(-1, 0), c.FindIndex(new Vector2(0.5f, 0.5f)));
        // Cell (-1,0) is local (-2,0,2,1), whose centre (-1,0.5) shifted by 1 is (0,0.5).
        Assert.Equal(new Vector2(0, 0.5f), c.FindRectCenter(new Index(-1, 0)));

        c.Reset(new Index(5, 5), new Rect(0, 0, 1, 1)); // from here on the rect of (5,5) is (0,0,1,1)
        c.transform.position = new Vector3(2, 2, 0);
        Assert.Equal(new Rect(1, 2, 1, 1), c.FindRect(new Index(5, 5)));
        // Rect x 1.5..2.5 and y 2.5..3.5 overlap two columns and two rows of the cells placed
        // above, starting at (5,5).
        Assert.Equal(new Grid(5, 5, 2, 2), c.IntersectedGrid(new Rect(1.5f, 2.5f, 1, 1)));
    }
}
