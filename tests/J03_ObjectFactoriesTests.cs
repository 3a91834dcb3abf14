/*
 * Checks creator components: a batch creator filling a collection when activated, a prefab-array
 * creator that clamps its index, and a pool-backed creator that parents its objects and gives them
 * back to the GamePool.
 */
using UnityEngine;
using Xunit;

public class J03_ObjectFactoriesTests : SceneTest {
    [Fact]
    public void J03_BatchCreator_fills_its_collection_in_Awake_from_a_creator_under_its_parent() {
        var row = new GameObject("row");
        var go = Inactive("batch");
        var creator = go.AddComponent<_SimpleGameObjectCreator>();
        creator.prefab = Inactive("tile");
        creator.parent = row.transform;
        var batch = go.AddComponent<_GameObjectBatchCreator>();
        batch.creator = creator;
        batch.collection = go.AddComponent<_GameObjectList>();
        batch.count = 3;
        go.SetActive(true);

        Assert.Equal(3, batch.collection.Count);
        Assert.Equal(3, row.transform.childCount);
        foreach (GameObject t in batch.collection) Assert.Same(row.transform, t.transform.parent);
        creator.Destroy(row.transform.GetChild(0).gameObject);
        Frames(1);
        Assert.Equal(2, row.transform.childCount);
    }

    [Fact]
    public void J03_creators_clamp_the_prefab_index_and_pool_creators_give_back_to_the_GamePool() {
        var prefabs = Inactive("prefabs").AddComponent<_SimplePrefabsGameObjectCreator>();
        prefabs.prefabs = new[] { Inactive("a"), Inactive("b"), Inactive("c") };
        // Index 7 with three prefabs clamps to the last, "c"; index -1 clamps to the first, "a".
        prefabs.index = 7;
        Assert.Equal("c(Clone)", prefabs.Create().name);
        prefabs.index = -1;
        Assert.Equal("a(Clone)", prefabs.Create().name);

        _GamePool gp = J02_PoolsByTypeTests.GamePool();
        var holder = new GameObject("holder");
        holder.transform.position = new Vector3(5, 0, 0);
        var pc = Inactive("pc").AddComponent<_SimplePoolCreator>();
        pc.type = _GamePool.Type.Bee;
        pc.parent = holder;
        GameObject bee = pc.Create();
        Assert.True(bee.activeSelf && bee.transform.parent == holder.transform);
        // Holder sits at x = 5 and the bee at local x = -5, so the bee keeps world x = 0 when it
        // is parented.
        Assert.Equal(new Vector3(-5, 0, 0), bee.transform.localPosition);
        pc.Destroy(bee);
        Assert.True(!bee.activeSelf && bee.transform.parent == gp.transform);
        Assert.Same(bee, pc.Create());

        var idle = Inactive("idle").AddComponent<_GameObjectBatchCreator>();
        idle.creator = pc;
        idle.count = 2;
        idle.gameObject.SetActive(true);
        // With no collection assigned, activating this batch creator with count 2 is expected to
        // add nothing under holder, which still holds only the bee.
        Assert.Equal(1, holder.transform.childCount);
    }
}
