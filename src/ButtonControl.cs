/*
 * Handles menu and level buttons whose private methods are reached by name through SendMessage, as
 * Bus does with PlayGame1 to PlayGame4. Each action writes progress flags to PlayerPrefs and loads
 * a scene, and most return early while Time.timeScale is 0. PlayGameN unlocks level N and goes
 * through the Loading scene, storing N under Scene, while MyAdsManager.GetNumAdsShow() is below 4;
 * otherwise it loads PlayN directly. PlayDoneN unlocks the next level and records it in
 * IsPlayGameNext.
 */
using Holoville.HOTween;
using UnityEngine;

public class ButtonControl : MonoBehaviour {
	public bool isEnd;
	public GameObject menu1;
	public GameObject menu3;
    public GameObject menu4;
    TestConnect Connect;
    /// <summary>
    /// Lets the end screen's first Home press show the end menus; only a later press leaves for the
    /// Home scene.
    /// </summary>
    bool showEndOnce = true;
	// Use this for initialization
	void Awake () {

	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void QuitGame(){
       
        Time.timeScale = 1;
		Application.Quit();
	}

	void HideBanner(){
	}

	void MoreGame(){
		MyAdsManager.ShowMoreGame();
	}

	void Home(){
		if(isEnd){
            Debug.Log("aaa");
            if (showEndOnce)
            {
                showEndOnce = false;
                // Needs a LoadAdsApp object carrying TestConnect and a Main Camera with
                // FullScreen; the connected and offline branches differ only in that the connected
                // one also shows menu1.
                Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
                if (Connect.Connected)
                {
                    GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner = false;
                    MyAdsManager.HideBanner();
                    menu1.SetActive(true);
                    // With no arguments HOTween.Play resumes every tween, not just the ones on
                    // this object.
                    HOTween.Play();
                    menu3.SetActive(false);
                    menu4.SetActive(true);
                }
                else
                {
                    GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner = false;
                    MyAdsManager.HideBanner();
                    HOTween.Play();
                    menu3.SetActive(false);
                    menu4.SetActive(true);
                }
            }
            else
            {
                // The timeScale guard covers only the later presses; the first end-screen press
                // runs even at time scale 0.
                if (Time.timeScale == 0)
                {
                    return;
                }
                Application.LoadLevel("Home");
            }
		}else{
            if (Time.timeScale == 0)
            {
                return;
            }
			Application.LoadLevel("Home");
		}
	}

	void Play(){
		LoadChoose();
	}

	void LoadChoose(){
        if (Time.timeScale == 0)
        {
            return;
        }

        // Level 1 is flagged unlocked whenever the selection screen or map opens; CheckActive also
        // treats level 1 as open without the flag.
        PlayerPrefs.SetInt("UnlockLevel1", 1);
		Application.LoadLevel("SelectLevel");
	}

	public void LoadMap(){
        if (Time.timeScale == 0)
        {
            return;
        }

        PlayerPrefs.SetInt("UnlockLevel1", 1);
		Application.LoadLevel("Map");
	}

	void PlayGame1(){
        if (Time.timeScale == 0)
        {
            return;
        }

		PlayerPrefs.SetInt("IsPlayGame1",1);
		PlayerPrefs.SetInt("UnlockLevel1", 1);
		// Example: with 2 ads shown, Scene becomes 1 and Loading opens; with 4 or more, Play1
		// loads directly and Scene keeps its old value.
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",1);
			Application.LoadLevel("Loading");	
		} else {
			
			Application.LoadLevel("Play1");	
		}
	}

	void PlayDone1(){
        if (Time.timeScale == 0)
        {
            return;
        }

		// IsPlayGameNext only moves forward while it is not -1: PlayDone1 sets 2, PlayDone2 sets 3
		// and so on, but once PlayDone8 writes -1 these methods leave it there.
		if(PlayerPrefs.GetInt("IsPlayGameNext") != -1){
			PlayerPrefs.SetInt("IsPlayGameNext",2);
		}
		PlayerPrefs.SetInt("UnlockLevel2", 1);
		Application.LoadLevel("SelectLevel");
	}

	void PlayDone2(){
        if (Time.timeScale == 0)
        {
            return;
        }

        if (PlayerPrefs.GetInt("IsPlayGameNext") != -1)
        {
			PlayerPrefs.SetInt("IsPlayGameNext",3);
		}
		PlayerPrefs.SetInt("UnlockLevel3", 1);
		Application.LoadLevel("SelectLevel");
	}

	void PlayDone3(){
        if (Time.timeScale == 0)
        {
            return;
        }

        if (PlayerPrefs.GetInt("IsPlayGameNext") != -1) {
			PlayerPrefs.SetInt("IsPlayGameNext",4);
		}
		PlayerPrefs.SetInt("UnlockLevel4", 1);
		Application.LoadLevel("SelectLevel");
	}

	void PlayDone4(){
        if (Time.timeScale == 0)
        {
            return;
        }

        if (PlayerPrefs.GetInt("IsPlayGameNext") != -1) {
			PlayerPrefs.SetInt("IsPlayGameNext",5);
		}
		PlayerPrefs.SetInt("UnlockLevel5", 1);
		Application.LoadLevel("SelectLevel");
	}

	void PlayDone5(){
        if (Time.timeScale == 0)
        {
            return;
        }

        if (PlayerPrefs.GetInt("IsPlayGameNext") != -1) {
			PlayerPrefs.SetInt("IsPlayGameNext",6);
		}
		PlayerPrefs.SetInt("UnlockLevel6", 1);
		Application.LoadLevel("SelectLevel");
	}

	void PlayDone6(){
        if (Time.timeScale == 0)
        {
            return;
        }

        if (PlayerPrefs.GetInt("IsPlayGameNext") != -1) {
			PlayerPrefs.SetInt("IsPlayGameNext",7);
		}
		PlayerPrefs.SetInt("UnlockLevel7", 1);
		Application.LoadLevel("SelectLevel");
	}

	void PlayDone7(){
        if (Time.timeScale == 0)
        {
            return;
        }

        if (PlayerPrefs.GetInt("IsPlayGameNext") != -1) {
			PlayerPrefs.SetInt("IsPlayGameNext",8);
		}
		PlayerPrefs.SetInt("UnlockLevel8", 1);
		Application.LoadLevel("SelectLevel");
	}

	void PlayDone8(){
        if (Time.timeScale == 0)
        {
            return;
        }

		// -1 marks the last level as done; Home then shows the end menus if this object is an end
		// screen.
		PlayerPrefs.SetInt("IsPlayGameNext",-1);
		Home();
	}

	void PlayGame2(){
        if (Time.timeScale == 0)
        {
            return;
        }
        // Only PlayGame1 and PlayGame2 also set an IsPlayGame flag; the later PlayGame methods
        // only unlock their level.
        PlayerPrefs.SetInt("IsPlayGame2",1);
		PlayerPrefs.SetInt("UnlockLevel2", 1);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",2);
			Application.LoadLevel("Loading");
		} else {
				
			Application.LoadLevel("Play2");
		}
	}
	void PlayGame3(){
        if (Time.timeScale == 0)
        {
            return;
        }

        PlayerPrefs.SetInt("UnlockLevel3", 1);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",3);
			Application.LoadLevel("Loading");
		} else {
			
			Application.LoadLevel("Play3");
		}
	}

	void PlayGame4(){
        if (Time.timeScale == 0)
        {
            return;
        }

        PlayerPrefs.SetInt("UnlockLevel4", 1);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",4);
			Application.LoadLevel("Loading");
		} else {
			
			Application.LoadLevel("Play4");
		}
	}
	void ReplayGame4(){
        if (Time.timeScale == 0)
        {
            return;
        }

        // A replay skips both the unlock and the ads count and loads the level scene directly.
        Application.LoadLevel("Play4");
	}

	void PlayGame5(){
        if (Time.timeScale == 0)
        {
            return;
        }

        PlayerPrefs.SetInt("UnlockLevel5", 1);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",5);
			Application.LoadLevel("Loading");
		} else {
			
			Application.LoadLevel("Play5");
		}
	}

	void ReplayGame5(){
		Application.LoadLevel("Play5");
	}

	void PlayGame6(){
        if (Time.timeScale == 0)
        {
            return;
        }

        PlayerPrefs.SetInt("UnlockLevel6", 1);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",6);
			Application.LoadLevel("Loading");
		} else {
			
			Application.LoadLevel("Play6");
		}
	}

	void PlayGame7(){
        if (Time.timeScale == 0)
        {
            return;
        }

        PlayerPrefs.SetInt("UnlockLevel7", 1);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",7);
			Application.LoadLevel("Loading");
		} else {
			
			Application.LoadLevel("Play7");
		}
	}
	void PlayGame8(){
        if (Time.timeScale == 0)
        {
            return;
        }

        PlayerPrefs.SetInt("UnlockLevel8", 1);
		if (MyAdsManager.GetNumAdsShow() < 4) {
			PlayerPrefs.SetInt("Scene",8);
			Application.LoadLevel("Loading");
		} else {
			
			Application.LoadLevel("Play8");
		}
	}

}
