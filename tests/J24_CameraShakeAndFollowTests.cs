/*
 * Checks Cinemachine camera helpers: an action that sets a virtual camera's Follow, a shake action
 * that raises noise gains for a duration, zeroes them and sends its complete event, and a
 * component that shakes while S is held. Director builds the Follow, Shake, Calm graph; Vcam
 * optionally adds a noise component.
 */
using Cinemachine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class J24_CameraShakeAndFollowTests : SceneTest {
    /// <summary>
    /// Aims the shake at the same virtual camera and has it end with DONE, which leads to Calm.
    /// </summary>
    static PlayMakerFSM Director(CinemachineVirtualCamera vcam, GameObject target, CinemachineSimpleShake shake) {
        shake.cinemachine = Target(vcam.gameObject);
        shake.complete = FsmEvent.GetFsmEvent("DONE");
        return Fsm(new GameObject("director"),
            State("Follow", new SetCinemachineFollow { cinemachine = Target(vcam.gameObject), target = new FsmGameObject { Value = target } }).On("FINISHED", "Shake"),
            State("Shake", shake).On("DONE", "Calm"), State("Calm"));
    }

    static CinemachineVirtualCamera Vcam(bool noise = true) {
        var v = new GameObject("vcam").AddComponent<CinemachineVirtualCamera>();
        if (noise) v.noise = new CinemachineBasicMultiChannelPerlin();
        return v;
    }

    [Fact]
    public void J24_camera_follows_the_player_shakes_for_the_duration_then_settles() {
        var cam = MainCamera();
        var vcam = Vcam();
        var player = new GameObject("player");
        player.transform.position = new Vector3(3, 4, 0);
        var pm = Director(vcam, player, new CinemachineSimpleShake { duration = 0.5f, amplitude = 2, frequency = 3 });
        // After ten frames the follow target is set and the shake's amplitude 2 is applied.
        Frames(10);
        Assert.Same(player.transform, vcam.Follow);
        Assert.Equal(2f, vcam.noise.m_AmplitudeGain);
        Host.Run(0.5f);
        Assert.Equal("Calm", pm.Fsm.ActiveStateName);
        Assert.True(vcam.noise.m_AmplitudeGain == 0 && vcam.noise.m_FrequencyGain == 0);
        // The main camera ends at the player's x and y, at z -10.
        Assert.Equal(new Vector3(3, 4, -10), cam.transform.position);
    }

    [Fact]
    public void J24_holding_S_shakes_the_camera_for_ShakeDuration_after_release() {
        var vcam = Vcam();
        new GameObject("shaker").AddComponent<SimpleCameraShakeInCinemachine>().VirtualCamera = vcam;
        Frames(1);
        // One frame with S held sets amplitude 1.2 and frequency 2; after release the gains hold
        // at 0.25 s and are zero by 0.35 s.
        Input.SetKey(KeyCode.S, true);
        Frames(1);
        Input.SetKey(KeyCode.S, false);
        Assert.True(vcam.noise.m_AmplitudeGain == 1.2f && vcam.noise.m_FrequencyGain == 2f);
        Host.Run(0.25f);
        Assert.Equal(1.2f, vcam.noise.m_AmplitudeGain);
        Host.Run(0.1f);
        Assert.Equal(0f, vcam.noise.m_AmplitudeGain);
    }

    [Fact]
    public void J24_shake_without_noise_completes_at_once_and_follow_without_target_keeps_the_old_one() {
        var vcam = Vcam(false);
        var old = vcam.Follow = new GameObject("old").transform;
        // A null target leaves the old Follow in place, and with no noise the shake completes at
        // once, so one frame reaches Calm.
        var pm = Director(vcam, null, new CinemachineSimpleShake());
        Frames(1);
        Assert.Equal("Calm", pm.Fsm.ActiveStateName);
        Assert.Same(old, vcam.Follow);
    }
}
