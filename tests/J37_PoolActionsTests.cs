/*
 * Drives the _GamePool actions from FSM states against a pool built on the spot, checking
 * spawning, registration with a _GameObjectList, handing objects back, and reuse. Live counts only
 * active Gem-tagged objects, because FindGameObjectsWithTag skips inactive ones, so a gem that has
 * been handed back stops counting. The last test samples a weighted type picker 400 times and
 * checks the counts against loose bounds.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;
using T = _GamePool.Type;

public class J37_PoolActionsTests : SceneTest {
    static FsmEnum Gem => new FsmEnum { Value = T.Gem };
    static int Live => GameObject.FindGameObjectsWithTag("Gem").Length;

    // A _GamePool; its gems report to list.
    static _GamePool Pool(_GameObjectList list = null) {
        // The prefab and the pool object start inactive, so the prefab, tag and list are in place
        // before the pool object is switched on at the end. list may stay null when a test does
        // not watch registration.
        var gem = Inactive("gem");
        gem.tag = "Gem";
        gem.AddComponent<_GemCenterDelegate>().center = list;
        var go = Inactive("pool");
        var pool = go.AddComponent<_GamePool>();
        (pool.GemPool = go.GetComponent<_GemPool>()).prefab = gem;
        go.SetActive(true);
        return pool;
    }

    [Fact]
    public void J37_Pool_actions_spawn_a_gem_by_an_anchor_register_it_then_give_it_back() {
        var list = new GameObject("center").AddComponent<_GameObjectList>();
        var pool = Pool(list);
        var g = new FsmGameObject();
        var mine = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = g };
        // Spawn stores the new gem in g and registers it through mine, which points at g. Collect
        // unregisters the gem and then hands it back, and MORE re-enters Spawn. The expected
        // position (4,4,0) is the offset (1,0,0) added to the anchor's position.
        var pm = Fsm(At(0),
            State("Spawn", new GamePoolNew { objectType = Gem, relative = Target(At(3, 4)), position = new Vector3(1, 0, 0), storeObject = g },
                new GamePoolInitializeObject { gameObject = mine }).On("COLLECT", "Collect"),
            State("Collect", new GamePoolUninitializeObject { gameObject = mine }, new GamePoolDelete { gameObject = mine, objectType = Gem }).On("MORE", "Spawn"));
        Frames(1);
        var o = g.Value;
        Assert.True(o.activeSelf && o.transform.position == new Vector3(4, 4, 0) && list.list.Single() == o);
        pm.Fsm.Event("COLLECT");
        // Handing the gem back deactivates it, parents it under the pool and empties the list.
        Assert.True(!o.activeSelf && o.transform.parent == pool.transform && list.list.Count == 0);
        pm.Fsm.Event("MORE");
        // The second spawn returns the same object o, unparented and registered again.
        Assert.True(g.Value == o && o.activeSelf && o.transform.parent == null && list.list.Single() == o);
    }

    [Fact]
    public void J37_RandomNewInCircle_spawns_in_the_circle_per_interval_until_left() {
        Pool();
        var c = new Vector3(1, 2, 0);
        // With interval .5 and count 5, the test expects one gem at once, a second after 40 more
        // frames, and no more after STOP, even though count 5 was never reached. Every gem must
        // lie within radius 2 of c, in the plane z = c.z.
        var slow = Fsm(At(0), State("Rain", new GamePoolRandomNewInCircle { objectType = Gem, center = c, radius = 2, count = 5, interval = .5f }).On("STOP", "Idle"), State("Idle"));
        Frames(1);
        Assert.Equal(1, Live);
        Frames(40);
        Assert.Equal(2, Live);
        slow.Fsm.Event("STOP");
        Frames(120);
        Assert.Equal(2, Live);
        Assert.All(GameObject.FindGameObjectsWithTag("Gem"), o => Assert.True((o.transform.position - c).magnitude <= 2 && o.transform.position.z == c.z));
    }

    [Fact]
    public void J37_Deletes_follow_condition_and_tag_and_Destroy_calls_its_destroyer() {
        var pool = Pool();
        // keep and gone come straight from pool.New, and hit records whatever the destroyer was
        // handed.
        GameObject keep = pool.New(T.Gem), gone = pool.New(T.Gem), hit = null;
        var d = ScriptableObject.CreateInstance<Destroyer>();
        d.Action = o => hit = o;
        // Only the true condition deletes gone. Destroy passes keep to d.Action instead of
        // deleting it, so keep stays active and hit == keep. The All state then removes every
        // active Gem, keep included.
        var pm = Fsm(At(0),
            State("Del", new GamePoolDeleteIfTrue { gameObject = Target(keep), objectType = Gem, condition = false },
                new GamePoolDeleteIfTrue { gameObject = Target(gone), objectType = Gem, condition = true },
                new Destroy { gameObject = Target(keep), destoryer = new FsmObject { Value = d } }).On("ALL", "All"),
            State("All", new GamePoolDeleteAllWithTag { tag = "Gem", objectType = Gem }));
        Frames(1);
        Assert.True(keep.activeSelf && !gone.activeSelf && hit == keep);
        pm.Fsm.Event("ALL");
        Assert.True(Live == 0 && !keep.activeSelf);
    }

    [Fact]
    public void J37_ProportionalRandomPoolType_picks_by_proportion_else_the_default() {
        var type = new FsmEnum();
        var pm = Fsm(At(0), State("Pick", new ProportionalRandomPoolType { storePoolType = type, defaultType = T.Score,
            proportions = new[] { T.Bee, T.Gem }.Select(t => new ProportionalRandomPoolType.PoolProportion { type = t, proportion = .25f }).ToArray() }).On("AGAIN", "Pick"));
        // Each AGAIN re-enters Pick and reruns the draw. Bee and Gem get .25 each and the
        // remaining .5 falls to defaultType Score, so 400 draws should give about 100 Bee and 200
        // Score. The ranges allow ±30 and ±40, and a count of 3 means all three types came up.
        var n = Enumerable.Range(0, 400).Select(_ => { pm.Fsm.Event("AGAIN"); return (T)type.Value; }).GroupBy(t => t).ToDictionary(t => t.Key, t => t.Count());
        Assert.Equal(3, n.Count);
        Assert.InRange(n[T.Bee], 70, 130);
        Assert.InRange(n[T.Score], 160, 240);
    }
}
