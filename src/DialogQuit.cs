/*
 * A quit/pause dialog that picks one of two layouts from TestConnect.Connected. Online, it shows
 * the first background, the rate button, the frames, the first yes/no pair and both promo images.
 * Offline, it shows the second background and the second yes/no pair and hides the rest. Awake
 * sets the layout once, and OnEnable sets it again each time the dialog opens. When online,
 * OnEnable also makes each promo image load its ad, and that step can call disableA to drop back
 * to the offline layout. Quit and Continue restore Time.timeScale to 1 and unpause audio before
 * leaving.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogQuit : MonoBehaviour
{
    public static string myURL = "air.net.obvotix.MermaidBathing";

    public GameObject rateButt;
    public GameObject bg1, bg2, frames;
    public GameObject no1, no2, yes1, yes2;
    public GameObject img1, img2;
    private TestConnect Connect;
    void Start()
    {

    }
    void Awake()
    {
        // Same requirement as in the promo images: a "LoadAdsApp" object carrying TestConnect must
        // exist.
        Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();

        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);
        }
        else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);
            img1.SetActive(false);
            img2.SetActive(false);
        }

    }

    /// <summary>
    /// Runs on every activation, after Awake on the first one; Connected can differ from Awake's
    /// value because TestConnect keeps retesting.
    /// </summary>
    void OnEnable()
    {
        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);
            // The images are activated first so that ShowAds runs on active objects; if either ad
            // is missing, its call to disableA replaces the online layout just set.
            img1.GetComponent<AppInAppAdsZoneB>().ShowAds();
            img2.GetComponent<AppInAppAdsZoneB>().ShowAds();
            
        }
        else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);
			// Images that are already active get their sprite and collider turned off before both
			// objects are deactivated.
			if (img1.activeSelf)
			{
				img1.GetComponent<AppInAppAdsZoneB>().disableShit();
			}
            if (img2.activeSelf)
			{
                img2.GetComponent<AppInAppAdsZoneB>().disableShit();
			}
            img1.SetActive(false);
            img2.SetActive(false);
        }

    }

    /// <summary>
    /// Offline layout without touching img1 or img2; AppInAppAdsZoneB calls it when its ad cannot
    /// be shown, and the images keep whatever state ShowAds left them in.
    /// </summary>
    public void disableA()
    {
        rateButt.SetActive(false);
        bg1.SetActive(false);
        bg2.SetActive(true);
        frames.SetActive(false);
        no1.SetActive(false);
        yes1.SetActive(false);
        no2.SetActive(true);
        yes2.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
	}

    public void QuitGame()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.Quit();
    }

    public void ContinueGame()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;
        // Needs a "Main Camera" object with FullScreen; the banner comes back only when
        // EnableBanner is set.
        if (GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner)
        {
            MyAdsManager.ShowBanner();
        }
        // Hiding the dialog means the next SetActive(true) runs OnEnable again, which redoes the
        // layout and reloads the ads.
        gameObject.SetActive(false);
    }

    public void MoreGame()
    {
        Application.OpenURL("market://details?id=" + myURL);
    }

    public void OtherGame()
    {
        
    }
}
