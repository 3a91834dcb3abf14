/*
 * Plays the chosen sound ID through the shared sound manager whenever the attached button is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Button))]
public class _SoundButton : MonoBehaviour {
  public _SoundManager.ID id;
  private void Start () {
    Button btn = GetComponent<Button> ();
    btn.onClick.AddListener (PlaySound);
  }

  private void PlaySound () {
    MonoSingleton<_SoundManager>.Instance.Play (id);
  }
}
