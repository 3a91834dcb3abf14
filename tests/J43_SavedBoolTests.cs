/*
 * Saves bools through PlayerPrefs actions and reads them back, with each test writing to its own
 * temporary file.
 */
using System.IO;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J43_SavedBoolTests : SceneTest {
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own file name and cannot see
    /// another test's keys.
    /// </summary>
    public J43_SavedBoolTests() { PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), "j43-" + System.Guid.NewGuid() + ".txt"); }

    [Fact]
    public void J43_bools_set_and_saved_are_read_back_after_a_restart() {
        Fsm(new GameObject("options"), State("Save",
            new PlayerPrefsSetBool { keys = new FsmString[] { "music", "vibrate" }, values = new FsmBool[] { true, false } }, new PlayerPrefsSave()));
        Frames(1);
        // Setting the same path again is the restart this test relies on before reading.
        PlayerPrefs.Path = PlayerPrefs.Path;
        FsmBool music = new FsmBool("music"), vibrate = new FsmBool("vibrate") { Value = true };
        Fsm(new GameObject("menu"), State("Load", new PlayerPrefsGetBool { keys = new FsmString[] { "music", "vibrate" }, variables = new[] { music, vibrate } }));
        Frames(1);
        Assert.True(music.Value);
        // vibrate starts true, so reading false shows that the saved value replaced it.
        Assert.False(vibrate.Value);
        File.Delete(PlayerPrefs.Path);
    }

    [Fact]
    public void J43_PlayerPrefsGetBool_keeps_the_variables_value_for_a_missing_key() {
        PlayerPrefs.SetInt("sound", 0);
        FsmBool hint = new FsmBool("hint") { Value = true }, sound = new FsmBool("sound") { Value = true };
        Fsm(new GameObject("menu"), State("Load", new PlayerPrefsGetBool { keys = new FsmString[] { "hint", "sound" }, variables = new[] { hint, sound } }));
        Frames(1);
        // hint's key was never set, so hint keeps true, and sound's stored 0 reads as false.
        Assert.Equal((true, false), (hint.Value, sound.Value));
    }
}
