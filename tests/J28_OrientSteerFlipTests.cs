/*
 * Checks rotation, velocity-steering and x-flip actions by reading transform axes, scale signs and
 * Rigidbody2D velocities after stepping the scene. In the first test, a ship aims at a point,
 * launches along its right axis, copies its turn onto another object and flips toward a
 * destination. A second state then turns its velocity at a capped rate, while a steerer with no
 * target must stay unchanged. Other tests cover capped turning of a chosen head axis, and
 * world-space up alignment under a rotated parent. The last two cover flips driven by a direction
 * or at random, and angular velocity set once or kept up every frame.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;
using static SELDELOR.UnityExtensions;

public class J28_OrientSteerFlipTests : MotionTest {
    [Fact]
    public void J28_aim_launch_flip_copy_the_turn_then_steer_the_velocity() {
        var ship = new GameObject("ship", typeof(Rigidbody2D));
        var body = ship.GetComponent<Rigidbody2D>();
        var wing = new GameObject();
        // Aim runs its actions in order. The ship first turns its right axis toward (0,5), so
        // SetVelocityAhead then launches it straight up at speed 3, and FINISHED hands over to
        // Steer.
        var pm = Fsm(ship,
            State("Aim", new LookAtGameObject2D { target = G(At(0, 5)) },
                new SetVelocityAhead { speed = 3f, head = new FsmEnum { Value = Head.Right } },
                new SetSameRotation { gameObject = Target(wing), target = G(ship) },
                new ScaleXFlipToDestination { destination = new Vector3(-2, 0, 0) }).On("FINISHED", "Steer"),
            State("Steer", new Velocity2DRotateTowards { target = G(At(1000, 0)), rotationSpeed = 90f }));
        var drifter = new GameObject("drifter", typeof(Rigidbody2D));
        drifter.GetComponent<Rigidbody2D>().velocity = Vector2.up;
        // An empty FsmGameObject gives this steerer no target. It is expected to keep its upward
        // velocity and record no exceptions.
        Fsm(drifter, State("Steer", new Velocity2DRotateTowards { target = new FsmGameObject(), rotationSpeed = 90f }));
        F(1);
        Assert.Equal("Steer", S(pm));
        Near(ship.transform.right, 0, 1);
        Near(wing.transform.right, 0, 1);
        // The destination at x = -2 lies left of the ship, which gives a scale x of -1.
        Assert.Equal(-1, ship.transform.localScale.x);
        // Velocity starts at 90 degrees, and 67.5 means a 22.5-degree turn toward the target at
        // (1000,0), which lies along +x.
        Assert.Equal(67.5f, Vector2.SignedAngle(Vector2.right, body.velocity), 2);
        F(3);
        // Three more 22.5-degree steps cover the remaining 67.5, bringing the angle to about 0.
        // The magnitude check shows the turn keeps speed 3.
        Assert.True(Mathf.Abs(Vector2.SignedAngle(Vector2.right, body.velocity)) < 0.5f);
        Assert.Equal(3, body.velocity.magnitude, 3);
        Assert.Equal(Vector2.up, drifter.GetComponent<Rigidbody2D>().velocity);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J28_RotateTowards_turns_its_head_at_capped_speed_UpAxisLookAt2D_points_up() {
        var go = new GameObject();
        var u = new GameObject();
        u.transform.SetParent(new GameObject().transform);
        // u's parent is turned 90 degrees about z. So u's up matching (-1,1) in world space shows
        // UpAxisLookAt2D sets a world direction, not a local one.
        u.transform.parent.rotation = Quaternion.Euler(0, 0, 90);
        Fsm(go, State("Turn", new TransformRotateTowards { target = G(At(5, 0)), rotationSpeed = 90f, head = new FsmEnum { Value = Head.Up } },
            new UpAxisLookAt2D { target = Target(u), direction = new Vector2(-1, 1) }));
        // go's up starts at (0,1), 90 degrees from the target at (5,0), and after two steps it is
        // halfway, at 45 degrees.
        F(2);
        Near(go.transform.up, 0.7071f, 0.7071f);
        Near(u.transform.up, -0.7071f, 0.7071f);
        // Six more steps at that rate would cover 135 degrees, but the turn stops on the target
        // direction (1,0).
        F(6);
        Near(go.transform.up, 1, 0);
    }

    [Fact]
    public void J28_flips_follow_the_direction_every_frame_and_RandomFlipX_flips_only_some() {
        var go = new GameObject();
        go.transform.localScale = new Vector3(2, 1, 1);
        var dir = new FsmVector3 { Value = Vector3.left };
        // With isLeftward true, a leftward direction keeps the positive scale 2 and a rightward
        // one flips it to -2. The magnitude 2 is kept.
        Fsm(go, State("F", new ScaleXFlipToDirection { direction = dir, isLeftward = true, everyFrame = true }));
        var flock = Enumerable.Range(0, 20).Select(i => {
            var b = new GameObject();
            b.transform.localScale = new Vector3(3, 1, 1);
            Fsm(b, State("R", new RandomFlipX()));
            return b.transform;
        }).ToArray();
        F(1);
        Assert.Equal(2, go.transform.localScale.x);
        dir.Value = Vector3.right;
        F(1);
        Assert.Equal(-2, go.transform.localScale.x);
        // Among the 20 objects, at least one is expected to flip and at least one not, while every
        // scale keeps magnitude 3.
        Assert.InRange(flock.Count(b => b.localScale.x == -3), 1, 19);
        Assert.All(flock, b => Assert.Equal(3, Mathf.Abs(b.localScale.x)));
    }

    [Fact]
    public void J28_SetAngularVelocity_holds_the_spin_each_physics_step_only_with_everyFrame() {
        // Make builds a body whose single state sets angular velocity 90, either once or with
        // everyFrame.
        Rigidbody2D Make(bool every) {
            var go = new GameObject("b", typeof(Rigidbody2D));
            Fsm(go, State("S", new SetAngularVelocity { velocity = 90f, everyFrame = every }));
            return go.GetComponent<Rigidbody2D>();
        }
        Rigidbody2D a = Make(false), b = Make(true);
        F(1);
        Assert.Equal(90, a.angularVelocity);
        // Both spins are cleared by hand, and only b, whose action repeats, gets 90 back on the
        // next step.
        a.angularVelocity = b.angularVelocity = 0;
        F(1);
        Assert.Equal(0, a.angularVelocity);
        Assert.Equal(90, b.angularVelocity);
    }
}
