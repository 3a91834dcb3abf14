/*
 * Checks _GamePool, which hands out and takes back objects by _GamePool.Type, its single Instance,
 * a component that returns off-view objects, and _SimpleCreator used as a pool source. GamePool
 * builds the setup the other tests and J03 reuse, activating the object only after every pool has
 * a prefab.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class J02_PoolsByTypeTests : SceneTest {
    // A _GamePool as a designer sets it up: each of its pools with its own inactive prefab.
    internal static _GamePool GamePool() {
        var go = Inactive("pools");
        var gp = go.AddComponent<_GamePool>();
        // Each public field typed as a _SimplePool is filled from the component of that type
        // already on the object, with an inactive prefab named after the field, so a clone is
        // named like "GemPool(Clone)".
        foreach (var f in typeof(_GamePool).GetFields().Where(f => typeof(_SimplePool).IsAssignableFrom(f.FieldType))) {
            var p = (_SimplePool)go.GetComponent(f.FieldType);
            p.prefab = Inactive(f.Name);
            f.SetValue(gp, p);
        }
        go.SetActive(true);
        return gp;
    }

    [Fact]
    public void J02_GamePool_hands_out_every_type_and_takes_back_an_object_that_leaves_the_view() {
        MainCamera();
        _GamePool gp = GamePool();
        GameObject gem = gp.GemPool.prefab;
        gem.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100);
        gem.AddComponent<_GamePoolDeleteOnInvisible>().type = _GamePool.Type.Gem;

        var made = Enum.GetValues(typeof(_GamePool.Type)).Cast<_GamePool.Type>().Select(gp.New).ToList();
        // The test expects 17 distinct clone names, one per Type value, so each value must reach
        // its own pool.
        Assert.Equal(17, made.Select(o => o.name).Distinct().Count());
        Assert.Same(_GamePool.Instance, gp);

        GameObject g = gp.New(_GamePool.Type.Gem);
        Assert.True(g.activeSelf && g.transform.parent == null && g.name == "GemPool(Clone)");
        Frames(2);
        Assert.True(g.activeSelf);
        // At x = 20 the gem leaves the camera's view in this setup; one frame later it is expected
        // inactive, back under the pool and handed out again.
        g.transform.position = new Vector3(20, 0, 0);
        Frames(1);
        Assert.False(g.activeSelf);
        Assert.Same(gp.transform, g.transform.parent);
        Assert.Same(g, gp.New(_GamePool.Type.Gem));
        Assert.True(g.activeSelf && g.transform.parent == null);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J02_GamePool_keeps_one_instance_and_ignores_what_is_not_live() {
        _GamePool gp = GamePool();
        var second = new GameObject("second");
        second.AddComponent<_GamePool>();
        Frames(1);
        Assert.True(second == null);
        Assert.Same(gp, _GamePool.Instance);

        var stray = Inactive("stray");
        // An object the pool never handed out is neither reparented nor handed out later.
        gp.Delete(_GamePool.Type.Shield, stray);
        Assert.Null(stray.transform.parent);
        Assert.NotSame(stray, gp.New(_GamePool.Type.Shield));
        Assert.Null(Inactive("x").AddComponent<_MissilePool>().New());
    }

    [Fact]
    public void J02_SimpleCreator_behind_a_pool_makes_fresh_clones_and_destroys_what_is_given_back() {
        var c = Inactive("creator").AddComponent<_SimpleCreator>();
        c.prefab = Inactive("p");
        var pool = new GameObjectPool(c);
        GameObject a = pool.New();
        Assert.True(a.activeSelf && a.name == "p(Clone)");
        pool.Delete(a);
        // A null given back to the creator must not throw.
        c.Delete(null);
        Frames(1);
        Assert.True(a == null);
        Assert.NotSame(a, pool.New());
    }
}
