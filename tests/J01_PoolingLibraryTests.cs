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
}
