/*
 * Button component that initializes Unity Ads on start, makes itself clickable each frame only
 * while the placement is ready, and shows that placement when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

[RequireComponent (typeof (Button))]
public class UnityAdsButton : MonoBehaviour {
  public Button m_Button;
  public string placementId = "rewardedVideo";
  string gameId = "YOUR_UNITY_ADS_GAME_ID";

  void Start () {
    Advertisement.Initialize (gameId);
    m_Button = GetComponent<Button> ();
    if (m_Button) m_Button.onClick.AddListener (ShowAd);
  }

  void Update () {
    if (m_Button) m_Button.interactable = Advertisement.IsReady (placementId);
  }

  void ShowAd () {
    Advertisement.Show (placementId);
  }
}
