using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Button))]
public class UnityAdsButton : MonoBehaviour {
  public Button m_Button;
  public string placementId = "rewardedVideo";
  string gameId = "YOUR_UNITY_ADS_GAME_ID";

  void Start () {
    m_Button = GetComponent<Button> ();
    if (m_Button) m_Button.onClick.AddListener (ShowAd);
  }

  void Update () {
  }

  void ShowAd () {
  }
}
