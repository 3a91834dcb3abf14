/*
 * Builds a _SoundManager with one clip per ID, then drives its play, pause, stop and random-pick
 * actions from FSM states. Each sound's AudioSource is then read back. Manager sets the sounds
 * before the object is activated. Src finds a sound's source by ID and throws if that ID was not
 * given. Tests step frames or call Host.Step, then compare isPlaying, time and pitch.
 */
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;
using static _SoundManager.ID;

public class J41_SoundActionsTests : SceneTest {
    static _SoundManager Manager(float length, params _SoundManager.ID[] ids) {
        var go = Inactive("sounds");
        var m = go.AddComponent<_SoundManager>();
        // Each clip gets the given length and the ID as its name, and only BGM loops.
        m.sounds = ids.Select(id => new _SoundManager.Sound { id = id, clip = new AudioClip { name = id.ToString(), length = length }, loop = id == BGM }).ToArray();
        go.SetActive(true);
        return m;
    }
    static AudioSource Src(_SoundManager m, _SoundManager.ID id) => m.sounds.First(s => s.id == id).source;
    static FsmEnum Id(_SoundManager.ID id) => new FsmEnum { Value = id };

    [Fact]
    public void J41_sound_states_play_pause_resume_and_stop_the_managers_sounds() {
        var m = Manager(1, BGM, Click);
        AudioSource bgm = Src(m, BGM), click = Src(m, Click);
        // BGM is played with stopWhenExit false, and Click with its default setting.
        var pm = Fsm(new GameObject("game"),
            State("Menu", new SoundManagerPlay { soundType = Id(BGM), stopWhenExit = false }, new SoundManagerPlay { soundType = Id(Click) }).On("PAUSE", "Paused"),
            State("Paused", new PauseSounds()).On("RESUME", "Playing"),
            State("Playing", new UnPauseSounds()).On("QUIT", "Quit"),
            State("Quit", new SoundManagerStop { soundType = Id(BGM) }));
        Frames(10);
        Assert.True(bgm.isPlaying && click.isPlaying);
        pm.Fsm.Event("PAUSE");
        Assert.False(bgm.isPlaying || click.isPlaying);
        // Both sources stop on PAUSE. t keeps BGM's position so the later check can show that BGM
        // resumed rather than restarted.
        float t = bgm.time;
        Frames(10);
        pm.Fsm.Event("RESUME");
        Assert.True(bgm.isPlaying);
        // BGM continues from t, while Click, played from Menu with the default stopWhenExit, is
        // expected not to come back.
        Assert.False(click.isPlaying);
        Assert.Equal(t, bgm.time);
        Frames(5);
        pm.Fsm.Event("QUIT");
        Assert.False(bgm.isPlaying);
    }

    [Fact]
    public void J41_random_and_bool_plays_pick_in_their_ranges_and_stop_what_they_played_on_exit() {
        var m = Manager(9, Explosion01, Explosion02, Explosion03, GotGem, AlarmBeep);
        FsmEnum blast = new FsmEnum("blast"), gem = new FsmEnum("gem"), next = new FsmEnum("next");
        // Clips last 9 s, so nothing ends on its own during the test. The random play stores an ID
        // from Explosion01 to Explosion03 and plays it at a pitch of 0.5 to 0.6. The bool play,
        // with condition false, plays Explosion03. RandomID only stores an ID from AlarmBeep to
        // ShieldImpact and plays nothing.
        var pm = Fsm(new GameObject("game"),
            State("Blast",
                new SoundManagerRandomPlay { fromID = Id(Explosion01), toID = Id(Explosion03), storeID = blast, minPitch = 0.5f, maxPitch = 0.6f },
                new SoundManagerRandomPitchPlay { sid = Id(GotGem), storeID = gem, minPitch = 1.5f, maxPitch = 2f },
                new SoundManagerBoolPlay { trueSoundType = Id(AlarmBeep), falseSoundType = Id(Explosion03), condition = false },
                new SoundManagerRandomID { fromID = Id(AlarmBeep), toID = Id(ShieldImpact), storeID = next }).On("END", "End"),
            State("End"));
        Frames(1);
        var b = (_SoundManager.ID)blast.Value;
        Assert.InRange(b, Explosion01, Explosion03);
        Assert.InRange(Src(m, b).pitch, 0.5f, 0.6f);
        Assert.Equal(GotGem, gem.Value);
        Assert.InRange(Src(m, GotGem).pitch, 1.5f, 2f);
        Assert.InRange((_SoundManager.ID)next.Value, AlarmBeep, ShieldImpact);
        // Exactly these IDs must be playing, and AlarmBeep, the unchosen true sound, stays silent.
        // b may equal Explosion03, which the check allows.
        var playing = new[] { b, GotGem, Explosion03 };
        Assert.All(m.sounds, s => Assert.Equal(playing.Contains(s.id), s.source.isPlaying));
        pm.Fsm.Event("END");
        // Leaving Blast must stop every sound its actions started.
        Assert.DoesNotContain(m.sounds, s => s.source.isPlaying);
    }

    [Fact]
    public void J41_repeated_play_replays_each_interval_until_its_state_is_left_and_mute_and_pitch_apply() {
        var m = Manager(0.3f, BGM, Click);
        AudioSource bgm = Src(m, BGM), click = Src(m, Click);
        var listener = new GameObject("ears").AddComponent<AudioListener>();
        var engine = new GameObject("engine").AddComponent<AudioSource>();
        var pm = Fsm(new GameObject("game"),
            State("Intro", new SoundManagerPlayLoop { soundType = Id(BGM), eventFinish = FsmEvent.GetFsmEvent("NEXT"), stopWhenExit = false }).On("NEXT", "Tick"),
            State("Tick", new SoundManagerRepeatedlyPlay { soundType = Id(Click), interval = 0.5f }, new MuteSounds { listener = listener },
                new SetAudioPitchRandomly { gameObject = Target(engine.gameObject), minPitch = 0.9f, maxPitch = 1.1f, everyFrame = true }).On("QUIET", "Quiet"),
            State("Quiet"));
        // plays counts the steps in which Click went from silent to playing, and pitches collects
        // every pitch the engine source took.
        int plays = 0;
        var pitches = new HashSet<float>();
        void Count(int n) {
            for (int i = 0; i < n; i++) {
                bool was = click.isPlaying;
                Host.Step(0.25f);
                if (click.isPlaying && !was) plays++;
                pitches.Add(engine.pitch);
            }
        }
        Count(6);
        // Six steps of 0.25 s cover 1.5 s, which at interval 0.5 gives the 3 plays expected. The
        // listener is disabled, and the engine pitch is redrawn every frame within 0.9 to 1.1.
        Assert.Equal(3, plays);
        Assert.False(listener.enabled);
        Assert.True(pitches.Count > 3 && pitches.All(p => p >= 0.9f && p <= 1.1f));
        pm.Fsm.Event("QUIET");
        Count(8);
        // After QUIET, no new Click play starts in 8 more steps, while BGM, looping with
        // stopWhenExit false, still plays.
        Assert.Equal(3, plays);
        Assert.True(bgm.isPlaying);
    }
}
