/*
 * Checks the pooling library: MonoBehaviour pools, GameObjectPool, a generic Pool built from a
 * Buffer and a chain of initializers, instantiaters that clone prefabs, and a size-limited cache.
 * Each test takes objects out with New, gives them back with Delete, then uses Assert.Same or
 * NotSame to tell a recycled object from a fresh one.
 */
using System.Collections.Generic;
using SELDELOR;
using UnityEngine;
using Xunit;

public class J01_PoolingLibraryTests : SceneTest {
    [Fact]
    public void J01_SimplePool_hands_out_a_clone_takes_it_back_inactive_and_hands_it_out_again() {
        var prefab = Inactive("missile");
        var poolObject = Inactive("pool");
        var pool = poolObject.AddComponent<_MissilePool>();
        pool.prefab = prefab;
        poolObject.SetActive(true);

        GameObject a = pool.New();
        Assert.True(a != null && a != prefab && a.activeSelf);
        pool.Delete(a);
        Assert.False(a.activeSelf);
        Assert.Same(a, pool.New());
        Assert.True(a.activeSelf);
    }

    [Fact]
    public void J01_GameObjectPool_recycles_first_in_first_out_and_never_hands_one_object_out_twice() {
        var pool = new GameObjectPool(Inactive("p"));
        GameObject a = pool.New(), b = pool.New(), c = pool.New();
        // a is deleted twice and null once; had the second a been queued, d would be a again, so
        // getting a, b and then a fresh d shows both extras were ignored.
        pool.Delete(a); pool.Delete(b); pool.Delete(a); pool.Delete(null);
        Assert.Same(a, pool.New());
        Assert.Same(b, pool.New());
        GameObject d = pool.New();
        Assert.True(d != null && d != a && d != b && d != c && d.activeSelf);
    }

    class Counter : IResettable { public int n; public void Reset() => n = 0; }
    class Wrapper : InitializerWrapper<Counter> { public Wrapper(IInitializer<Counter> c) : base(c) { } }

    [Fact]
    public void J01_initializers_run_in_series_skip_nulls_and_reset_what_is_given_back() {
        var log = new List<string>();
        // Expected log: the first New gives "in 0" and "in2"; Delete of x with n = 5 gives "out
        // 0", so the Reseter wrapper resets n before the last out action runs; the second New
        // repeats "in 0" and "in2". The null entries add nothing.
        var serial = new SerialInitializer<Counter>(new List<IInitializer<Counter>> {
            new ActionsInitializer<Counter>(o => log.Add("in " + o.n), null), null,
            new Wrapper(new Reseter<Counter>()), new Wrapper(null) });
        serial.Add(new ActionsInitializer<Counter>(o => log.Add("in2"), o => log.Add("out " + o.n)));
        var pool = new Pool<Counter>(new Buffer<Counter>(new Instantiater<Counter>()), serial);
        Counter x = pool.New();
        x.n = 5;
        pool.Delete(x);
        Assert.Same(x, pool.New());
        Assert.Equal(new[] { "in 0", "in2", "out 0", "in 0", "in2" }, log);
    }

    [Fact]
    public void J01_instantiaters_clone_where_told_and_destroy_what_they_are_given() {
        var prefab = new GameObject("p");
        Assert.Null(new ObjectInstantiater<GameObject>().New());
        var at = new ObjectInstantiater2<GameObject>(prefab, new Vector3(1, 2, 0), Quaternion.Euler(0, 0, 90)).New();
        Assert.Equal(new Vector3(1, 2, 0), at.transform.position);
        Assert.Equal(90, at.transform.eulerAngles.z, 3);
        // An instantiater with the same prefab destroys the clone, and the prefab must survive.
        new ObjectInstantiater<GameObject>(prefab).Delete(at);
        Frames(1);
        Assert.True(at == null && prefab != null);
    }

    [Fact]
    public void J01_LimitedCache_keeps_only_the_freshest_and_falls_back_on_its_creator() {
        var cache = new LimitedCache<object>(2, new Instantiater<object>());
        object a = new object(), b = new object(), c = new object();
        // With limit 2, deleting a, b and c keeps b and c, handed back oldest first, and a is
        // dropped; with limit 0 the test still expects the latest, b, back.
        cache.Delete(a); cache.Delete(b); cache.Delete(c);
        Assert.Same(b, cache.New());
        Assert.Same(c, cache.New());
        object d = cache.New();
        Assert.True(d != null && d != a && d != b && d != c);
        cache.limit = 0;
        cache.Delete(a); cache.Delete(b);
        Assert.Same(b, cache.New());
        Assert.NotSame(a, cache.New());
    }
}
