/*
 * Checks movement actions in PlayMaker states by stepping the scene and reading positions and
 * active state names between steps. The first test chains a move, a drop and a drift through
 * onComplete events while a buddy follows and then syncs with an offset. The second runs a
 * snapping follower, a lerping follower and a one-time sync side by side. The last checks a 2D
 * follower that accelerates toward the one collider on its listed layer and ignores a closer one
 * on another layer.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J27_FollowAndMoveTests : MotionTest {
    [Fact]
    public void J27_move_to_a_point_drop_then_drift_with_a_synced_buddy() {
        var go = new GameObject("bug");
        Transform t = go.transform, buddy = At(0, 0, 1).transform;
        // The bug heads 5 units to (3,4), and SimpleFollow drags buddy along in the same state.
        // The expected (3,4,1) shows buddy keeps its starting z offset of 1. ARRIVED and LANDED
        // chain To, Down and Drift. In Drift, SyncPosition takes over and pins buddy one unit
        // above the bug.
        var pm = Fsm(go,
            State("To", new SimpleMoveTo { destination = new Vector3(3, 4, 0), speed = 6f, onComplete = E("ARRIVED") },
                new SimpleFollow { follower = G(buddy.gameObject) }).On("ARRIVED", "Down"),
            State("Down", new SimpleMoveToY { destination = 0f, speed = 10f, onComplete = E("LANDED") }).On("LANDED", "Drift"),
            State("Drift", new MoveToDirectionWithSpeed { direction = new Vector2(3, 4), speed = 5f },
                new SyncPosition { gameObject = Target(buddy.gameObject), target = G(go), offset = Vector3.up }));
        F(4);
        Near(t.position, 3, 4);
        Near(buddy.position, 3, 4, 1);
        F(1);
        // Down is expected only one step after the arrival check, so position and state are
        // asserted at separate steps.
        Assert.Equal("Down", S(pm));
        F(3);
        Assert.Equal("Drift", S(pm));
        // SimpleMoveToY lowers y from 4 to 0 and leaves x at 3, and SyncPosition puts buddy at
        // (3,0) plus Vector3.up.
        Near(t.position, 3, 0);
        Near(buddy.position, 3, 1);
        F(2);
        // The expected move from (3,0) to (4.5,2) is (1.5,2), length 2.5 along the direction of
        // (3,4). Buddy stays one unit above.
        Near(t.position, 4.5f, 2);
        Near(buddy.position, 4.5f, 3);
    }

    [Fact]
    public void J27_samePos_snaps_tFollow_lerps_and_SyncPosition_once_syncs_once() {
        // a starts at (5,5,5) and b and c at the origin, so each end position shows which action
        // moved them.
        GameObject lead = At(1, 1), a = At(5, 5, 5), t = At(8, 0), b = new GameObject(), c = new GameObject();
        Fsm(lead, State("S", new SimpleFollow { follower = G(a), samePos = true },
            new tFollow { follower = G(b), target = G(t), speed = 2 },
            new SyncPosition { gameObject = Target(c), target = G(t), offset = Vector3.up, everyFrame = false }));
        F(1);
        // With samePos set, SimpleFollow puts a exactly on the leader at (1,1).
        Near(a.transform.position, 1, 1);
        // tFollow moves b half the remaining gap per check: from 0 to 4 toward t at (8,0), and
        // later from 4 to 2 once t is at the origin.
        Near(b.transform.position, 4, 0);
        Near(c.transform.position, 8, 1);
        lead.transform.position = new Vector3(2, 3, 0);
        t.transform.position = Vector3.zero;
        F(1);
        // a is on the leader's new spot (2,3) after the next step, so the snap repeats and is not
        // limited to entry.
        Near(a.transform.position, 2, 3);
        Near(b.transform.position, 2, 0);
        // With everyFrame false, SyncPosition set c to t plus up only once, so c stays at (8,1)
        // though t is now at the origin.
        Near(c.transform.position, 8, 1);
    }

    [Fact]
    public void J27_FollowGameObjectWithLayers2D_accelerates_to_targets_on_its_layers_only() {
        // Both the decoy at x = -1 and the prey at x = 2 lie within 2 units of f. Moving toward +x
        // shows f picked the layer 8 prey.
        var f = new GameObject("f", typeof(CircleCollider2D));
        f.GetComponent<CircleCollider2D>().radius = 2;
        new GameObject("decoy", typeof(BoxCollider2D)) { layer = 9 }.transform.position = new Vector3(-1, 0, 0);
        var prey = new GameObject("prey", typeof(BoxCollider2D)) { layer = 8 }.transform;
        prey.position = new Vector3(2, 0, 0);
        Fsm(f, State("Chase", new FollowGameObjectWithLayers2D { collideLayers = new FsmInt[] { 8 }, followingSpeed = 4f, acceleration = 8f, deceleration = 8f }));
        F(1);
        // From rest, the first step covers 0.5 and the second 1.0, as speed builds at acceleration
        // 8 toward the followingSpeed of 4.
        Assert.Equal(0.5f, f.transform.position.x, 3);
        F(1);
        Assert.Equal(1.5f, f.transform.position.x, 3);
        F(2);
        // f settles on the prey's x of 2 rather than passing it.
        Assert.Equal(2, f.transform.position.x, 3);
        prey.position = new Vector3(3.5f, 0, 0);
        F(1);
        // After the prey jumps to 3.5, f again moves 0.5 in one step, the same as its first step
        // from rest.
        Assert.Equal(2.5f, f.transform.position.x, 3);
    }
}
