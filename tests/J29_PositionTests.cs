/*
 * Checks position actions inside a parent hierarchy. A place state sets world and local
 * coordinates, scale, a copied position, noise and sibling order. A read state then stores a
 * position, an offset point, a difference, a direction and the parent into FSM variables. Another
 * test compares a position set once on entry, set every update, and set in late update without
 * everyFrame. The last runs every-frame copy, set and read actions together, and checks that they
 * follow a moved leader, a changed variable and a dropped parent. Actions in a state run in listed
 * order, so later ones overwrite axes written by earlier ones.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J29_PositionTests : SceneTest {
    [Fact]
    public void J29_position_actions_place_objects_and_read_them_back() {
        GameObject root = new GameObject(), go = new GameObject(), b = new GameObject(), c = new GameObject();
        root.transform.position = new Vector3(10, 0, 0);
        // With worldPositionStays true, all three children keep world origin, which is local x -10
        // under root at (10,0,0).
        foreach (var x in new[] { go, b, c }) x.transform.SetParent(root.transform, true);
        FsmVector2 p = new FsmVector2(), dir = new FsmVector2();
        FsmVector3 rp = new FsmVector3(), d = new FsmVector3();
        var par = new FsmGameObject();
        // go ends at (11,-1,0). SetPosition2 writes (1,2), then SetLocalPositionX sets local x 1,
        // which is world x 11 under root, and SetPositionY overwrites y with -1.
        Fsm(go,
            State("place",
                new SetPosition2 { position = new Vector2(1, 2) },
                new SetLocalPositionX { x = 1 },
                new SetPositionY { y = -1 },
                new SetTrasformScale { scale = new Vector3(2, 2, 1) },
                new SetRelativePosition { target = Target(b), offset = Vector3.up },
                new SetLocalPositionY { target = Target(b), y = 2 },
                new SetPositionX { target = Target(b), x = 4 },
                new SetSamePosition { gameObject = Target(c), target = new FsmGameObject { Value = go } },
                new NoisePosition { gameObject = Target(c), noise = 12 },
                new SetSilbingIndex { target = Target(c), index = 0 }).On("FINISHED", "read"),
            State("read",
                new GetPosition2D { vector = p },
                new GetRelativePosition { offset = Vector3.up, storePosition = rp },
                new PositionSubtract { targetObject = new FsmGameObject { Value = c }, storeResult = d },
                new GetDirection2D { start = Vector2.zero, to = new Vector2(3, 4), storeDir = dir },
                new GetParentEveryFrame { parent = par }));
        // A single step is expected to cover both states: place finishes and FINISHED moves on to
        // read before the assertions.
        Frames(1);

        Assert.Equal((new Vector3(11, -1, 0), new Vector3(2, 2, 1)), (go.transform.position, go.transform.localScale));
        // b gets local y 2, which is world y 2 because root sits at y 0, and then world x 4,
        // giving (4,2,0). c was copied onto go's position before NoisePosition moved it.
        Assert.Equal((new Vector3(4, 2, 0), new Vector3(31, 9, 0)), (b.transform.position, c.transform.position));
        // SetSilbingIndex with index 0 moves c ahead of go and b among root's children.
        Assert.Same(c.transform, root.transform.GetChild(0));
        // rp is go's position (11,-1,0) plus Vector3.up, not scaled by go's scale of 2. d is c
        // minus go: (31,9) - (11,-1) = (20,10).
        Assert.Equal((new Vector2(11, -1), new Vector3(11, 0, 0), new Vector3(20, 10, 0)), (p.Value, rp.Value, d.Value));
        // (3,4) from the origin normalizes to (0.6,0.8). Unity's == on Vector2 allows a tiny
        // tolerance, which exact equality would not.
        Assert.True(dir.Value == new Vector2(0.6f, 0.8f));
        Assert.Same(root, par.Value);
    }

    [Fact]
    public void J29_SetPosition2_sets_once_on_enter_every_update_or_once_in_late_update() {
        var to = new FsmVector2 { Value = new Vector2(1, 1) };
        GameObject once = new GameObject(), every = new GameObject(), late = new GameObject();
        Fsm(once, State("s", new SetPosition2 { position = to }));
        Fsm(every, State("s", new SetPosition2 { position = to, everyFrame = true }));
        // late has lateUpdate set but not everyFrame, so it writes the position only once, like
        // once.
        Fsm(late, State("s", new SetPosition2 { position = to, lateUpdate = true }));
        Frames(1);
        foreach (var x in new[] { once, every, late }) Assert.Equal(new Vector3(1, 1, 0), x.transform.position);
        // Changing the shared variable shows which objects read it again: only every moves to
        // (2,3).
        to.Value = new Vector2(2, 3);
        Frames(1);
        Assert.Equal((new Vector3(1, 1, 0), new Vector3(2, 3, 0), new Vector3(1, 1, 0)),
            (once.transform.position, every.transform.position, late.transform.position));
    }

    [Fact]
    public void J29_every_frame_actions_follow_moves_and_reparenting() {
        GameObject root = new GameObject(), lead = new GameObject(), go = new GameObject();
        root.transform.position = new Vector3(5, 0, 0);
        // worldPositionStays false keeps local zero, which places go at world (5,0,0) under root.
        go.transform.SetParent(root.transform, false);
        lead.transform.position = new Vector3(7, 3, 0);
        FsmFloat y = 1;
        FsmVector2 local = new FsmVector2();
        var par = new FsmGameObject();
        // Order matters here. SetSamePosition puts go on the leader, SetPositionY then overrides
        // y, and GetPosition2D reads the result in root's space: (7,1) minus (5,0) gives (2,1).
        Fsm(go, State("s",
            new SetSamePosition { target = new FsmGameObject { Value = lead }, everyFrame = true },
            new SetPositionY { y = y, everyFrame = true },
            new GetPosition2D { vector = local, space = Space.Self, everyFrame = true },
            new GetParentEveryFrame { parent = par }));
        Frames(1);
        Assert.Equal((new Vector2(2, 1), root), (local.Value, par.Value));

        lead.transform.position = new Vector3(8, 4, 0);
        y.Value = 2;
        // Unparenting with worldPositionStays true keeps the world position. So the local reading
        // equals the world one, (8,2), and the stored parent becomes null.
        go.transform.SetParent(null, true);
        Frames(1);
        Assert.Equal((new Vector3(8, 2, 0), new Vector2(8, 2), null), (go.transform.position, local.Value, par.Value));
    }
}
