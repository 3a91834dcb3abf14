/*
 * Checks rect actions. The first test inflates a rect on all sides and on width only, then splits
 * the inflated rect into its fields. It also watches whether an object stays inside the rect, and
 * a second state machine leaves its state by event once the object is out. The other test samples
 * random points inside a rect and on its border over many steps. It checks each point's placement
 * and that all four border sides are hit.
 */
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J31_RectTests : SceneTest {
    [Fact]
    public void J31_rect_actions_inflate_and_read_a_rect_and_watch_an_object_leave_it() {
        var go = new GameObject();
        go.transform.position = new Vector3(5, 2, 0);
        var rect = new FsmRect { Value = new Rect(0, 0, 10, 4) };
        FsmRect big = new FsmRect(), wide = new FsmRect();
        // f and v receive the outputs in the order of the store fields they are passed to below.
        var f = Enumerable.Range(0, 8).Select(_ => new FsmFloat()).ToArray();
        var v = Enumerable.Range(0, 3).Select(_ => new FsmVector2()).ToArray();
        var inside = new FsmBool();
        Fsm(go, State("s",
            new InflateRect { rect = rect, extent = 1, storeRect = big },
            new InflateRectWidth { rect = rect, extent = 1, storeRect = wide },
            new GetRectFieldsEx { rectVariable = big, storeX = f[0], storeY = f[1], storeWidth = f[2], storeHeight = f[3],
                storeMinX = f[4], storeMinY = f[5], storeMaxX = f[6], storeMaxY = f[7], storePosition = v[0], storeSize = v[1], storeCenter = v[2] }));
        // A second state machine on the same object watches go against the original rect, not the
        // inflated one.
        var pm = Fsm(go, State("watch", new IsGameObjectInRect { viewRect = rect, eventIfFalse = FsmEvent.GetFsmEvent("OUT"),
            storeBool = inside, everyFrame = true }).On("OUT", "out"), State("out"));
        Frames(1);

        // Extent 1 moves every edge out by 1, so the 10x4 rect at the origin becomes 12x6 from
        // (-1,-1). InflateRectWidth only widens, keeping y 0 and height 4.
        Assert.Equal(new Rect(-1, -1, 12, 6), big.Value);
        Assert.Equal(new Rect(-1, 0, 12, 4), wide.Value);
        // Each max is min plus size: -1 + 12 = 11 and -1 + 6 = 5. The center (5,2) is the inflated
        // rect's midpoint.
        Assert.Equal(new float[] { -1, -1, 12, 6, -1, -1, 11, 5 }, f.Select(x => x.Value));
        Assert.Equal(new[] { new Vector2(-1, -1), new Vector2(12, 6), new Vector2(5, 2) }, v.Select(x => x.Value));
        Frames(2);
        Assert.Equal((true, "watch"), (inside.Value, pm.Fsm.ActiveStateName));
        // y 5 is above the rect's top at 4, so the watch stores false and fires OUT.
        go.transform.position = new Vector3(5, 5, 0);
        Frames(1);
        Assert.Equal((false, "out"), (inside.Value, pm.Fsm.ActiveStateName));
    }

    [Fact]
    public void J31_random_points_fall_inside_the_rect_and_on_all_four_border_sides() {
        var r = new Rect(10, 20, 4, 2);
        var rect = new FsmRect { Value = r };
        FsmVector2 p = new FsmVector2(), q = new FsmVector2();
        Fsm(new GameObject(), State("s",
            new RandomPointInRect { rect = rect, storePoint = p, everyFrame = true },
            new RandomPointOnRectBorder { rect = rect, storePoint = q, everyFrame = true }));
        var sides = new HashSet<int>();
        for (int i = 0; i < 200; i++) {
            Frames(1);
            Assert.True(r.Contains(p.Value));
            Vector2 b = q.Value;
            bool inX = b.x >= 10 && b.x <= 14, inY = b.y >= 20 && b.y <= 22;
            // Sides are tested in the order bottom, right, top, left, so a corner counts for the
            // first side it matches. -1 marks a point on no side.
            int side = b.y == 20 ? 0 : b.x == 14 ? 1 : b.y == 22 ? 2 : b.x == 10 ? 3 : -1;
            Assert.True(side >= 0 && inX && inY);
            sides.Add(side);
        }
        // All four sides must appear across the 200 samples.
        Assert.Equal(4, sides.Count);
    }
}
