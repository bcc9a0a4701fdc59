using UnityEngine;

public class Loading : MonoBehaviour {
	public float timeLoad = 2f;

	void Start () {
		MyAdsManager.ShowInterstitial();
		Invoke("LoadScene", timeLoad);
	}

	//Scene duoc ButtonControl.PlayGame luu lai
	private void LoadScene(){
		Application.LoadLevel("Play" + PlayerPrefs.GetInt("Scene"));
	}
}
