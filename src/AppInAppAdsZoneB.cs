/*
 * Shows one promotional image in the quit dialog as a clickable sprite. ShowAds takes the next
 * zone B entry, a link id and a sprite, from AppInAppGetter. It shows the sprite, enables the
 * collider and stores the id only when TestConnect reports a connection and both values are
 * present. Otherwise it asks DialogQuit to switch to its offline layout. OnMouseDown opens the
 * stored id as a store page, and the component lookups are repeated when null so these methods
 * also work if they are called before Awake.
 */
using UnityEngine;

public class AppInAppAdsZoneB : MonoBehaviour
{
    private SpriteRenderer render;
    private BoxCollider2D myColl;
    private TestConnect Connect;
    public string linkConnect;

    private float TimeDelay;
    private float timeRun;

    private bool CheckShow;
    private bool GetTimeDelay;
    private bool IsLoadAds;
    private bool Repeat;
    public float timeCheck;

    private int indexTest;
    void Awake()
    {
        // Needs a scene object named "LoadAdsApp" with a TestConnect component; if there is none,
        // GetComponent is called on null and this line throws.
        Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
       
        render = GetComponent<SpriteRenderer>();
        myColl = GetComponent<BoxCollider2D>();
    }

    public void ResetTime() 
    {
        CheckShow = false;
    }

	// Update is called once per frame
	void Update ()
	{
	}

    void GetTimeDelayGame()
    {
        if (!GetTimeDelay)
        {
            // TimeDelay is taken once, and only after the getter's value turns positive; a zero or
            // negative value leaves GetTimeDelay false so a later call tries again.
            if (AppInAppGetter.TimeDelayImage_ZoneB > 0)
            {
                TimeDelay = AppInAppGetter.TimeDelayImage_ZoneB;
                GetTimeDelay = true;
            }
        }
    }

	public void disableShit(){
		if(render == null) render = GetComponent<SpriteRenderer>();
		render.enabled = false;
		if(myColl == null) myColl = GetComponent<BoxCollider2D>();
		myColl.enabled = false;
	}
    public void ShowAds()
    {
        if (myColl != null)
		{
			// The collider stays off unless the full entry below is shown, so a failed or missing
			// ad cannot be clicked.
			myColl.enabled = false;
		}
        string link_id = string.Empty;
        Sprite link_img = null;
		GameInit Game =  AppInAppGetter.GetGame_ZoneB();
        // With no game, link_id stays empty and link_img null, which leads to the offline branch
        // below.
        if(Game!=null)
        {
            link_id = Game.GetLink();
            link_img = Game.GetImage();
        }

        if (Connect == null)
        {
            Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        }

        if (render == null)
        {
            render = GetComponent<SpriteRenderer>();
        }

        if (myColl == null)
        {
            myColl = GetComponent<BoxCollider2D>();
        }

        // An empty or null id or a missing sprite switches the whole dialog through disableA,
        // rather than hiding only this image.
        if (Connect.Connected && link_id != null && link_id != string.Empty && link_img != null)
        {
			if(Connect.Connected)
			{
				render.sprite = link_img;
				myColl.enabled = true;
				linkConnect = link_id;
				render.enabled = true;
			}
			else
			{
				render.enabled = false;
			}
        }
        else
        {
            // Needs a scene object named "DialogQuit" that carries DialogQuit.
            GameObject.Find("DialogQuit").GetComponent<DialogQuit>().disableA();
        }
    }

    void OnEnable()
    {
    }

    void OnMouseDown()
    {
        // linkConnect is set only by a successful ShowAds, which is also the only place that turns
        // the collider on.
        Application.OpenURL("market://details?id=" + linkConnect);
    }
}
