/*
 * Pure arithmetic checks on the grid types, run without a scene. They cover spaces built from an
 * index and rect pair, direction helpers on the clockwise cycle of eight directions, Grid
 * intersection, containment, rounding, edge and ring, flooring below the origin, the Grid
 * enumerator, index comparisons, and straight-path extraction.
 */
using System.Collections.Generic;
using System.Linq;
using SELDELOR;
using UnityEngine;
using Xunit;
using static SELDELOR.GridDirection;

public class J08_GridMathsTests {
    /// <summary>
    /// Flattens indexes to tuples in enumeration order, so whole sequences can be compared as
    /// arrays.
    /// </summary>
    static (int, int)[] Xy(IEnumerable<Index> l) => l.Select(i => (i.x, i.y)).ToArray();

    [Fact]
    public void J08_GridSpace_covers_an_area_with_the_cells_of_an_index_and_rect() {
        var space = new IndexAndRect(new Index(1, 1), new Rect(0, 0, 2, 2)); // cell (1,1) is (0,0,2,2)
        // With 2-unit cells and (1,1) at x 0, cell i starts at x 2i-2. The rect's x -3..1 hits
        // columns -1..1, covering x -4..2, and its y 1..3 hits rows 1..2, covering y 0..4.
        GridSpace gs = space.IntersectedGridSpace(new Rect(-3, 1, 4, 2));
        Assert.Equal(new Grid(-1, 1, 3, 2), gs.Grid);
        // Enumeration goes row by row, with x changing fastest.
        Assert.Equal(new[] { (-1, 1), (0, 1), (1, 1), (-1, 2), (0, 2), (1, 2) }, Xy(gs.Grid));
        Assert.Equal(Rect.MinMaxRect(-4, 0, 2, 4), gs.SpaceRect());
        Assert.True(gs.Contains(new Vector2(-3.9f, 3.9f)));
        // x 2.1 lies just past the right edge at 2.
        Assert.False(gs.Contains(new Vector2(2.1f, 1)));
    }

    [Fact]
    public void J08_GridDirection_opposite_turns_and_offsets_follow_the_clockwise_cycle() {
        Assert.Equal(Right, Left.Opposite());
        Assert.Equal(UpperLeft, LowerRight.Opposite());
        Assert.True(LowerLeft.IsValid());
        Assert.False(None.IsValid());
        // None and any value past the eight directions are invalid.
        Assert.False(((GridDirection)8).IsValid());
        // TurnTo lists every direction passed, both ends included, and reports through cw whether
        // it turned clockwise. Left to Lower goes via LowerLeft, against the clock.
        Assert.Equal(new[] { Left, LowerLeft, Lower }, Left.TurnTo(Lower, out bool cw));
        Assert.False(cw);
        Assert.Equal(new[] { Lower, LowerLeft, Left }, Lower.TurnTo(Left, out cw));
        Assert.True(cw);
        // Upper to Lower is four steps either way, and the tie is taken clockwise.
        Assert.Equal(new[] { Upper, UpperRight, Right, LowerRight, Lower }, Upper.TurnTo(Lower, out cw));
        Assert.True(cw);
        Assert.Equal(new[] { UpperRight }, UpperRight.TurnTo(UpperRight));
        // Every valid direction survives the trip to an offset and back.
        for (var d = Left; d <= LowerLeft; d++) Assert.Equal(d, d.ToIndex().ToDirection());
        Assert.Equal(Right, new Index(5, -2).ToDirection());
        // UpperLeft moves (2,2) one step left and one step up, to (1,3). None gives null.
        Assert.Equal(new Index(1, 3), new Index(2, 2).OrientedIndex(UpperLeft));
        Assert.Null(new Index(2, 2).OrientedIndex(None));
    }

    [Fact]
    public void J08_Grid_intersects_contains_rounds_and_finds_its_edge() {
        var g = new Grid(0, 0, 4, 3);
        Assert.Equal(new Grid(2, 1, 2, 2), g.Intersection(new Grid(2, 1, 5, 5)));
        Assert.Equal(new Grid(0, 2, 1, 1), g.Intersection(new Grid(-3, 2, 4, 9)));
        // x 4 lies just past this grid's last column 3, so the grids don't overlap and the result
        // is null, as for a null argument.
        Assert.Null(g.Intersection(new Grid(4, 0, 2, 2)));
        Assert.Null(g.Intersection(null));
        Assert.True(g.Contains(new Index(3, 2)));
        Assert.False(g.Contains(new Index(4, 2)));
        Assert.False(g.Contains(-1, 0));
        // A grid given width 0 and height -3 still reports size (1,1).
        Assert.Equal(new Index(1, 1), new Grid(0, 0, 0, -3).Size);
        // Round clamps each coordinate into the grid: x 9 becomes 3, y -4 becomes 0.
        Assert.Equal(new Index(3, 0), g.Round(new Index(9, -4)));
        // A 4 by 3 grid has 12 cells, of which 2 are inner, leaving 10 on the edge.
        Assert.Equal(10, g.Edge().Count);
        Assert.Equal(new[] { (1, 1), (2, 1) }, Xy(g.Inner()));
        Assert.Empty(new Grid(0, 0, 2, 5).Inner());
        // The outer grid grows by one on every side, to 6 by 5. Its 30 cells minus the 12 inside
        // leave the 18 of the surrounding ring.
        Assert.Equal(new Grid(-1, -1, 6, 5), g.OuterGrid());
        Assert.Equal(18, g.Surround().Count);
        Assert.DoesNotContain(g.Surround(), i => g.Contains(i));
    }

    [Fact]
    public void J08_indexes_floor_below_the_origin_enumerate_once_and_trace_straight_paths() {
        var ir = new IndexAndRect(new Rect(0, 0, 2, 1));
        // Indexes floor, so negative points fall in negative cells. (-2.5,-2.5) with 2 by 1 cells
        // gives floor(-1.25) = -2 and floor(-2.5) = -3.
        Assert.Equal(new Index(-1, -1), ir.FindIndex(new Vector2(-0.1f, -0.1f)));
        Assert.Equal(new Index(-2, -3), ir.FindIndex(new Vector2(-2.5f, -2.5f)));
        Assert.Equal(new Rect(-4, -3, 2, 1), ir.FindRect(new Vector2(-2.5f, -2.5f)));
        // A zero-sized cell rect gives index (0,0) for any point.
        Assert.Equal(new Index(0, 0), new IndexAndRect(new Rect(3, 3, 0, 0)).FindIndex(new Vector2(-7, 9)));

        // A two-cell grid: MoveNext keeps returning false after the end, and Reset starts again
        // from the first cell.
        var e = new Grid(5, 5, 2, 1).GetEnumerator();
        Assert.True(e.MoveNext() && e.MoveNext());
        Assert.Equal(new Index(6, 5), e.Current);
        Assert.False(e.MoveNext());
        Assert.False(e.MoveNext());
        e.Reset();
        Assert.True(e.MoveNext());
        Assert.Equal(new Index(5, 5), e.Current);

        // IsAround counts diagonal neighbours, while IsAdjacent doesn't.
        Assert.True(new Index(1, 1).IsAround(new Index(2, 2)));
        Assert.False(new Index(1, 1).IsAdjacent(new Index(2, 2)));
        // (0,5) has a smaller x but a larger y than (1,1), so neither comparison holds.
        Assert.False(new Index(0, 5) <= new Index(1, 1) || new Index(0, 5) >= new Index(1, 1));

        var path = new List<Index> { new Index(1, 1), new Index(2, 2), new Index(3, 3), new Index(4, 3) };
        // The path keeps stepping (1,1) up to (3,3) and stops where the step changes to (1,0). A
        // null first entry gives an empty path.
        Assert.Equal(new[] { (1, 1), (2, 2), (3, 3) }, Xy(GridPath.StraightSubpath(path, Index.Zero)));
        Assert.Empty(GridPath.StraightSubpath(new List<Index> { null, new Index(1, 0) }, Index.Zero));
    }
}
