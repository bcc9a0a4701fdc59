using UnityEngine;

public class FullScreen : MonoBehaviour {
	public bool EnableBanner;
	public GameObject dialogQuit;

	void Start () {
		if (EnableBanner) {
			MyAdsManager.ShowBanner();
		}
	}

	//Nut back: dung game va mo DialogQuit
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && Time.timeScale != 0) {
			Time.timeScale = 0;
			AudioListener.pause = true;
			MyAdsManager.HideBanner();
			dialogQuit.SetActive(true);
		}
	}
}
