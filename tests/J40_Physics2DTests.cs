/*
 * Builds 2D physics scenes from objects with colliders on chosen layers, then checks that
 * collision, trigger, linecast and overlap actions react only to their listed layers. Each test
 * steps frames after placing or moving objects, so contacts can be reported before states are
 * asserted. Hit results are written into named FSM variables, which the test reads back.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J40_Physics2DTests : SceneTest {
    /// <summary>
    /// Makes a named object on the given layer at (x, y, 0) with the listed components, which the
    /// GameObject constructor adds.
    /// </summary>
    static GameObject At(string name, int layer, float x, float y, params System.Type[] c) {
        var go = new GameObject(name, c) { layer = layer };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    [Fact]
    public void J40_Collision2DEventByLayers_ignores_other_layers_and_a_listed_hit_disables_the_parts() {
        var ship = At("ship", 0, 0, 0, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(FixedJoint2D), typeof(WheelJoint2D));
        // The wheel joint starts disabled so that Wreck's enable has a visible effect.
        ship.GetComponent<WheelJoint2D>().enabled = false;
        var hit = new FsmGameObject("hit");
        var force = new FsmFloat("force");
        var pm = Fsm(ship,
            State("Fly", new Collision2DEventByLayers { collideLayers = new FsmInt[] { 8 }, sendEvent = E("HIT"), storeCollider = hit, storeForce = force }).On("HIT", "Wreck"),
            State("Wreck", new EnableCollider2D { enabled = false }, new EnableFixedJoint2D { enable = false }, new EnableWheelJoint2D { enable = true }));
        Frames(1);
        // cloud overlaps the ship but sits on layer 9, which is not in collideLayers, so the FSM
        // must stay in Fly.
        At("cloud", 9, 0, 0, typeof(CircleCollider2D), typeof(Rigidbody2D));
        Frames(2);
        Assert.Equal("Fly", pm.Fsm.ActiveStateName);
        var rock = At("rock", 8, 0, 0, typeof(CircleCollider2D), typeof(Rigidbody2D));
        // rock is on layer 8, and its velocity (3,4) has length 5, the force the test expects to
        // be stored.
        rock.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 4);
        Frames(1);
        Assert.Equal("Wreck", pm.Fsm.ActiveStateName);
        Assert.Same(rock, hit.Value);
        Assert.Equal(5, force.Value, 3);
        Assert.False(ship.GetComponent<BoxCollider2D>().enabled);
        Assert.False(ship.GetComponent<FixedJoint2D>().enabled);
        Assert.True(ship.GetComponent<WheelJoint2D>().enabled);
    }

    [Fact]
    public void J40_Trigger2DEventByLayers_on_another_object_moves_to_the_new_object_of_its_variable() {
        var gate = At("gate", 0, 0, 0, typeof(BoxCollider2D));
        var gate2 = At("gate2", 0, 10, 0, typeof(BoxCollider2D));
        // Both gates are triggers. The action first watches gate through watched, and the test
        // later points that same variable at gate2.
        gate.GetComponent<BoxCollider2D>().isTrigger = gate2.GetComponent<BoxCollider2D>().isTrigger = true;
        var watched = Target(gate);
        var who = new FsmGameObject("who");
        var layer = new FsmInt("layer");
        var pm = Fsm(new GameObject("guard"),
            State("Watch", new Trigger2DEventByLayers { gameObject = watched, collideLayers = new FsmInt[] { 8 }, sendEvent = E("IN"), storeCollider = who, storeLayer = layer }).On("IN", "Alarm"),
            State("Alarm"));
        Frames(1);
        // The variable now holds gate2, so bee sitting in gate at (0,0) must be ignored, and only
        // entering gate2 at (10,0) raises IN.
        watched.GameObject.Value = gate2;
        var bee = At("bee", 8, 0, 0, typeof(CircleCollider2D));
        Frames(2);
        Assert.Equal("Watch", pm.Fsm.ActiveStateName);
        bee.transform.position = new Vector3(10, 0, 0);
        Frames(1);
        Assert.Equal("Alarm", pm.Fsm.ActiveStateName);
        Assert.Same(bee, who.Value);
        Assert.Equal(8, layer.Value);
    }

    [Fact]
    public void J40_linecast_and_overlap_see_only_their_layers_and_the_box_set_from_a_rect() {
        var wall = At("wall", 8, 2, 1, typeof(BoxCollider2D));
        At("post", 9, 2, 3, typeof(CircleCollider2D));
        var eye = At("eye", 0, 0, 3);
        var didHit = new FsmBool("didHit");
        var at = new FsmVector2("at");
        var seen = new FsmGameObject("seen");
        // The rect (4,2,2,2) covers x 4 to 6 and y 2 to 4. Its centre (5,3) minus the wall's
        // position (2,1) gives offset (3,2). Look sets the box before casting, so the line from
        // (0,3) to goal at (10,3) skips the layer-9 post at (2,3) and first meets the box's left
        // edge at (4,3).
        var pm = Fsm(eye,
            State("Look", new SetBoxCollider2DWithRect { gameObject = Target(wall), rect = new FsmRect { Value = new Rect(4, 2, 2, 2) } },
                new SimpleLinecast2D { toGameObject = new FsmGameObject { Value = At("goal", 0, 10, 3) }, layerMask = new FsmInt[] { 8 }, storeDidHit = didHit, storeHitPoint = at }).On("FINISHED", "Sense"),
            State("Sense", new OverlapCircle2D { point = new FsmGameObject { Value = eye }, radius = 2.5f, layer = 8, sendEvent = E("NEAR"), storeCollider = seen, everyFrame = true }).On("NEAR", "Near"),
            State("Near"));
        // blind's point variable holds no object, and it is expected to stay in Blind without
        // throwing.
        var blind = Fsm(At("blind", 0, 3, 3), State("Blind", new OverlapCircle2D { point = new FsmGameObject(), radius = 2.5f, layer = 8, sendEvent = E("NEAR"), everyFrame = true }));
        Frames(3);
        Assert.True(didHit.Value);
        Assert.True((at.Value - new Vector2(4, 3)).magnitude < 1e-4f, at.Value.ToString());
        Assert.Equal(new Vector2(3, 2), wall.GetComponent<BoxCollider2D>().offset);
        Assert.Equal("Sense", pm.Fsm.ActiveStateName);
        // From (0,3) the box is 4 away, outside radius 2.5. From (3,3) it is 1 away, so NEAR fires
        // with wall stored.
        eye.transform.position = new Vector3(3, 3, 0);
        Frames(1);
        Assert.Equal("Near", pm.Fsm.ActiveStateName);
        Assert.Same(wall, seen.Value);
        Assert.Equal("Blind", blind.Fsm.ActiveStateName);
        Assert.Empty(Host.Exceptions);
    }
}
