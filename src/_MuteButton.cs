/*
 * Stores a mute toggle in PlayerPrefs under prefsMuteKey, where 0 means muted and 1 means sound
 * on. An unset key counts as 1. OnClick flips the stored value, and Refresh then applies it to the
 * icon, the sound manager and the global listener volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MuteButton : MonoBehaviour {
	public string prefsMuteKey = "Mute";
	public Image icon;

	public Sprite on;
	public Sprite off;

	private bool visible;

	
	
	void Start () {
		Refresh();
	}
	
	public void OnClick(){
		if(PlayerPrefs.GetInt(prefsMuteKey,1) == 0){
			PlayerPrefs.SetInt(prefsMuteKey,1);
		}else{
			PlayerPrefs.SetInt(prefsMuteKey,0);
		}
		Refresh();
	}
	
	void Refresh()
	{
		if(PlayerPrefs.GetInt(prefsMuteKey,1) == 0){
			
			icon.sprite = off;
			MonoSingleton<_SoundManager>.Instance.MuteAll(true);
			// Setting AudioListener.volume to 0 silences all audio, including sources the sound
			// manager does not play.
			AudioListener.volume = 0;
			
		}else{
			
			icon.sprite = on;
			MonoSingleton<_SoundManager>.Instance.MuteAll(false);
			AudioListener.volume = 1f;
		}
	}
}
