/*
 * Drives the sound manager with two sounds. A sound button plays its sound by id, and the mute
 * button toggles mute on every source and AudioListener.volume, swaps its icon and saves the state
 * in PlayerPrefs. The second test shows that a second manager removes itself, that Pause leaves
 * non-pausable sounds alone, and that an unknown id is ignored.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static _SoundManager.ID;

public class J13_SoundTests : SceneTest {
    static _SoundManager Manager() {
        var go = Inactive("sounds");
        var m = go.AddComponent<_SoundManager>();
        m.sounds = new[] {
            new _SoundManager.Sound { id = Click, clip = new AudioClip { length = 1 }, pausable = false },
            new _SoundManager.Sound { id = BGM, clip = new AudioClip { length = 1 }, loop = true } };
        go.SetActive(true);
        return m;
    }

    [Fact]
    public void J13_sound_button_plays_its_sound_and_mute_button_toggles_all_sound_and_saves_it() {
        // Points PlayerPrefs at a fresh temp file, so the saved mute state can't come from another
        // test.
        PlayerPrefs.Path = Path.GetTempFileName();
        var m = Manager();
        // The manager gives each sound its own AudioSource when it is activated.
        AudioSource click = m.sounds[0].source, bgm = m.sounds[1].source;
        var button = new GameObject("button").AddComponent<_SoundButton>();
        button.id = Click;
        var mute = new GameObject("mute").AddComponent<_MuteButton>();
        mute.icon = new GameObject("icon").AddComponent<Image>();
        mute.on = Sprite.Create(new Rect(0, 0, 1, 1), Vector2.zero);
        Frames(1);
        button.GetComponent<Button>().OnPointerClick(new PointerEventData());
        Assert.True(click.isPlaying && !bgm.isPlaying && !click.mute && AudioListener.volume == 1);
        Assert.Same(mute.on, mute.icon.sprite);
        mute.OnClick();
        Assert.True(click.mute && bgm.mute && AudioListener.volume == 0 && mute.icon.sprite == null);
        // The Mute key holds 0 while muted and 1 after sound is turned back on.
        Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
        mute.OnClick();
        Assert.True(!click.mute && !bgm.mute && AudioListener.volume == 1 && PlayerPrefs.GetInt("Mute") == 1);
        Assert.Same(mute.on, mute.icon.sprite);
    }

    [Fact]
    public void J13_manager_is_single_pauses_only_pausable_sounds_and_ignores_unknown_ids() {
        var m = Manager();
        var copy = Manager();
        Frames(1);
        // After a frame the second manager is gone, and Instance is still the first.
        Assert.True(copy == null && _SoundManager.Instance == m);
        AudioSource click = m.sounds[0].source, bgm = m.sounds[1].source;
        m.Play(BGM, 2f);
        m.Play(Click);
        // Bee has no entry in sounds, so these calls must do nothing and not throw.
        m.Play(Bee);
        m.Stop(Bee);
        Assert.True(bgm.isPlaying && bgm.pitch == 2);
        m.Pause();
        // Only the pausable BGM stops; the click keeps playing.
        Assert.True(click.isPlaying && !bgm.isPlaying);
        m.UnPause();
        Assert.True(bgm.isPlaying);
        m.Stop(BGM);
        Assert.False(bgm.isPlaying);
    }
}
