/*
 * Checks that _DontDestroyOnLoad keeps the first object for later scenes and destroys later
 * copies. Its private static loaded flag outlives each test, so it is reset by reflection first.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class J17_DontDestroyOnLoadTests : SceneTest {
    [Fact]
    public void J17_first_object_is_kept_for_later_scenes_and_later_copies_are_destroyed() {
        typeof(_DontDestroyOnLoad).GetField("loaded", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        var first = new GameObject("music").AddComponent<_DontDestroyOnLoad>();
        Frames(1);
        var copy = new GameObject("music").AddComponent<_DontDestroyOnLoad>();
        Frames(1);
        Assert.True(first != null && copy == null);
        // The host's private dontDestroyOnLoad field shows that the first object was marked to
        // persist.
        Assert.True((bool)typeof(GameObject).GetField("dontDestroyOnLoad", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(first.gameObject));
    }
}
