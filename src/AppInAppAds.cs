/*
 * Shows one quarter of a cross-promotion image at a time and opens the matching app's store page
 * when tapped. Awake finds the connection checker on "LoadAdsApp" and runs ShowAds once a second.
 * Each tick reads the zone AC or ACEnd entry and steps to the next quarter and its link. Update
 * clears the sprite and disables tapping whenever the connection drops.
 */
using UnityEngine;

public class AppInAppAds : MonoBehaviour
  {

	private SpriteRenderer render;
	private BoxCollider2D myColl;
	//ImageBg
	public SpriteRenderer renderBG;
    private TestConnect Connect;
    public string linkConnect;

	public bool isFirst;

	private float TimeDelay;
	private int numberToshow;

	private float timeRun;

	private bool GetTimeDelay;

	private bool IsLoadAds;

	void Awake()
	{
        if (GameObject.Find("LoadAdsApp") != null)
        {
            Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        }
		render = GetComponent<SpriteRenderer>();
		myColl = GetComponent<BoxCollider2D>();
		InvokeRepeating("ShowAds",0f,1f);
	}

	public void ResetTime()
	{
		timeRun = 0;
	}
	
	void Update ()
	{
		if(!Connect.Connected && render.sprite != null){
			render.sprite = null;
			myColl.enabled = false;
			renderBG.enabled = false;
		} 
	}

	void GetTimeDelayGame(){
		if(!GetTimeDelay && AppInAppGetter.TimeDelayImage_ZoneAC > 0){
			TimeDelay = AppInAppGetter.TimeDelayImage_ZoneAC;
			GetTimeDelay = true;
		}
	} 
	void ShowAds ()
	{
		if(!IsLoadAds){
			string LinkApp = string.Empty;
			Sprite AdsImage = null;
			Texture2D SpriteGame;
			GameInit game;
			if(isFirst){
				 game = AppInAppGetter.GetGame_ZoneAC();
			}else{
				 game = AppInAppGetter.GetGame_ZoneACEnd();
			}
			if(game != null)
			{
				LinkApp = game.GetLink();
				AdsImage = game.GetImage();
			}
			
			// Needs a connection, a non-empty link and an image; if any is missing, the current
			// sprite stays as it is.
			if ( Connect.Connected && LinkApp != null && LinkApp != string.Empty && AdsImage != null) {
				//Load 1 image to show goc traii
				renderBG.enabled = true;
				// Cycles 1, 2, 3, 4, 1 and so on; the first tick after Awake shows quarter 1.
				numberToshow ++;
				if(numberToshow == 5){
					numberToshow = 1;
				}
				
				SpriteGame = AdsImage.texture;
				// The quarter shown before, cut from this texture here, is released before the next.
				if (render.sprite != null && render.sprite.texture == SpriteGame) {
					Destroy(render.sprite);
				}
				// The link holds at least four comma-separated ids, ordered top-left, top-right,
				// bottom-left, bottom-right, because Sprite.Create measures rects from the
				// bottom-left corner. Example: with a 512×512 texture, step 2 cuts the rect (256,
				// 0, 256, 256), the bottom-right quarter, and takes id 3.
				string[] getLink = LinkApp.Split(new string[]{","}, System.StringSplitOptions.None);
				if (numberToshow == 1) {
					render.sprite = Sprite.Create (SpriteGame, new Rect (0, 0, (SpriteGame.width) / 2, (SpriteGame.height) / 2), new Vector2 (0.5f, 0.5f));
					linkConnect = getLink[2];
				} else if (numberToshow == 2) {
					render.sprite = Sprite.Create (SpriteGame, new Rect ((SpriteGame.width) / 2, 0, (SpriteGame.width) / 2, (SpriteGame.height) / 2), new Vector2 (0.5f, 0.5f));
					linkConnect = getLink[3];
				} else if (numberToshow == 3) {
					render.sprite = Sprite.Create (SpriteGame, new Rect (0, (SpriteGame.height) / 2, (SpriteGame.width) / 2, (SpriteGame.height) / 2), new Vector2 (0.5f, 0.5f));
					linkConnect = getLink[0];
				} else if (numberToshow == 4) {
					render.sprite = Sprite.Create (SpriteGame, new Rect ((SpriteGame.width) / 2, (SpriteGame.height) / 2, (SpriteGame.width) / 2, (SpriteGame.height) / 2), new Vector2 (0.5f, 0.5f));
					linkConnect = getLink[1];
				} 
				
				myColl.enabled = true;
				
			}
		}
	}

	void LoadRepeat(){
		IsLoadAds = false;
		ShowAds();
	}
	
	void OnMouseDown(){
		// The market scheme opens the app's page in the Android store by its package id.
		Application.OpenURL ("market://details?id=" + linkConnect);
		

	}
}
