/*
 * Drives menu, map, quit-dialog, policy and photo components through the test Engine. It checks
 * scene loads, PlayerPrefs keys, ad calls and which objects are active. Most commands reach
 * ButtonControl as SendMessage strings, either directly through Send or through a button whose
 * callback names the message. Scene changes are read from Application.loadedLevelName, and
 * Engine.LevelLoaded lets a test spawn what the next scene would hold. Stored progress lives in
 * PlayerPrefs keys such as Scene, UnlockLevelN, IsPlayGameNext, IndexBeginMove and IsMoveNext.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Each call builds a new ButtonControl, so only PlayerPrefs, Time.timeScale and static ad
	/// state carry over between messages. The frame lets any deferred effect run.
	/// </summary>
	static void Send(string message)
	{
		ButtonControl control = Add<ButtonControl>("Control");
		Activate(control);
		control.SendMessage(message);
		Engine.Frame(0.02f);
	}

	[Fact]
	public void Buttons_PlayPressedGoesThroughLoadingToTheLevel()
	{
		ButtonControl control = Add<ButtonControl>("Control");
		TweenPress2 button = Add<TweenPress2>("BtPlay1", typeof(BoxCollider2D));
		// The press lasts 0.1 seconds. At 0.1 seconds the button is squeezed to 0.8, and 0.16
		// seconds later it is back at 1 and the PlayGame1 callback has fired.
		button.timeEff = 0.1f;
		button.EnableCallback = true;
		button.OJCallback = control.gameObject;
		button.MessageCallback = "PlayGame1";
		Activate(control, button);
		// Stands in for the Loading scene's contents so that loading can carry on to Play1.
		Engine.LevelLoaded += level => { if (level == "Loading") Activate(Add<Loading>("Loading")); };

		Engine.Tap(button.gameObject);
		Engine.Run(0.1f);
		Assert.Equal(0.8f, button.transform.localScale.x, 2);
		Engine.Run(0.16f);
		Assert.Equal(1f, button.transform.localScale.x, 2);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Scene"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsPlayGame1"));
		// Within 2.1 seconds Loading moves on to Play1, having counted exactly one ad.
		Engine.Run(2.1f);
		Assert.Equal("Play1", Application.loadedLevelName);
		Assert.Equal(1, MyAdsManager.GetNumAdsShow());
	}

	[Fact]
	public void ButtonControl_PauseBlocksAllButReplay5_TheEndMarkStays_FourAdsGoStraight()
	{
		// A time scale of 0 counts as paused. PlayGame3, LoadMap and PlayDone2 then neither load a
		// scene nor unlock anything, while ReplayGame5 still loads Play5.
		Time.timeScale = 0;
		Send("PlayGame3");
		Send("LoadMap");
		Send("PlayDone2");
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockLevel3"));
		Send("ReplayGame5");
		Assert.Equal("Play5", Application.loadedLevelName);
		Time.timeScale = 1;
		// -1 marks the end of play. PlayDone3 leaves that mark alone, unlocks level 4 and returns
		// to SelectLevel.
		PlayerPrefs.SetInt("IsPlayGameNext", -1);
		Send("PlayDone3");
		Assert.Equal(-1, PlayerPrefs.GetInt("IsPlayGameNext"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel4"));
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		// After four interstitials, PlayGame6 loads Play6 directly rather than through Loading, so
		// Scene is never written and stays 0.
		for (int i = 0; i < 4; i++) MyAdsManager.ShowInterstitial();
		Send("PlayGame6");
		Assert.Equal("Play6", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Scene"));
		Send("MoreGame");
		Send("QuitGame");
		Assert.True(MyAdsManager.MoreGameCalls == 1 && Engine.QuitCalled);
	}

	[Fact]
	public void ButtonControl_LastLevelDoneShowsTheEndMenusThenGoesHome()
	{
		FullScreen screen = Add<FullScreen>("Main Camera");
		screen.EnableBanner = true;
		ButtonControl control = Add<ButtonControl>("Control");
		// With isEnd set, PlayDone8 loads no scene. It sets IsPlayGameNext to -1, turns the banner
		// off, hides menu1 and menu3 and shows menu4.
		control.isEnd = true;
		control.menu1 = Obj("Menu1");
		control.menu3 = Obj("Menu3");
		control.menu4 = Obj("Menu4");
		Activate(Add<TestConnect>("LoadAdsApp"), screen, control, control.menu3);
		Engine.Frame(0.02f);
		Assert.True(MyAdsManager.BannerShown);

		control.SendMessage("PlayDone8");
		Engine.Frame(0.02f);
		Assert.Equal(-1, PlayerPrefs.GetInt("IsPlayGameNext"));
		Assert.True(!screen.EnableBanner && !MyAdsManager.BannerShown && !control.menu3.activeSelf && control.menu4.activeSelf && !control.menu1.activeSelf);
		Assert.Null(Application.loadedLevelName);
		control.SendMessage("Home");
		Engine.Frame(0.02f);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void CheckActive_Level1AlwaysOthersOnlyWithTheirUnlockAndTheyJump()
	{
		// Only level 3 is unlocked; level 1 is enabled without a key, so level 2 is the one left
		// locked.
		PlayerPrefs.SetInt("UnlockLevel3", 1);
		CheckActive[] buttons = Enumerable.Range(1, 3).Select(n =>
		{
			CheckActive check = Add<CheckActive>("Level" + n, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(RandomEffButton));
			check.level = n;
			check.IsActiveEffJump = true;
			check.GetComponent<RandomEffButton>().enabled = check.collider2D.enabled = false;
			// The grey tint shows whether activation restores the colour to full red.
			check.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
			return check;
		}).ToArray();
		Activate(buttons);

		Assert.Equal(new[] { true, false, true }, buttons.Select(b => b.GetComponent<RandomEffButton>().enabled && b.collider2D.enabled && b.GetComponent<SpriteRenderer>().color.r == 1f));
		float[] biggest = new float[3];
		// 300 frames of 0.02 seconds give 6 seconds for the jump effect. Active buttons peak above
		// 1.1, and the locked one stays at exactly 1.
		for (int i = 0; i < 300; i++)
		{
			Engine.Frame(0.02f);
			for (int b = 0; b < 3; b++) biggest[b] = Math.Max(biggest[b], buttons[b].transform.localScale.x);
		}
		Assert.True(biggest[0] > 1.1f && biggest[1] == 1f && biggest[2] > 1.1f);
	}

	/// <summary>
	/// Forward stops sit at x = 2, 4, 6 for levels 1 to 3 with y 0. The matching return stops share
	/// those x values at y 1. The IsReset flag decides whether saved progress is discarded on
	/// start.
	/// </summary>
	static Bus MapWithStops(bool isReset, params Component[] mapButtons)
	{
		ButtonControl control = Add<ButtonControl>("Control");
		Bus bus = Add<Bus>("Bus", typeof(SpriteRenderer));
		bus._ButtonControl = control;
		bus.IsReset = isReset;
		bus._PosMark = new[] { 1, 2, 3 }.Select(level => new PosMark { _myTransform = Place(Obj("Stop").transform, 2 * level, 0), _mySprite = SpriteOf(1, 1), _myLevel = level }).ToArray();
		bus._PosMarkToBack = new[] { 1, 2, 3 }.Select(level => new PosMark { _myTransform = Place(Obj("Stop").transform, 2 * level, 1), _mySprite = SpriteOf(1, 1), _myLevel = level }).ToArray();
		foreach (ButtonMap button in mapButtons) button.bus = bus;
		Activate(control, bus);
		Activate(mapButtons);
		Engine.Frame(0.02f);
		return bus;
	}

	[Fact]
	public void MapBus_MovesStopByStopToTheLevelThenSavesAndStartsIt()
	{
		ButtonMap level3 = Add<ButtonMap>("Level3", typeof(BoxCollider2D));
		level3.level = 3;
		Bus bus = MapWithStops(false, level3);
		// With no saved progress the bus starts at level 1.
		Assert.Equal(1, bus.LevelCurrent);

		Engine.Press(level3.gameObject);
		Engine.Run(1.5f);
		// After 1.5 seconds the bus is past the level 1 stop (x 2) but short of level 3 (x 6), so
		// it travels stop by stop.
		Assert.InRange(bus.transform.position.x, 2.1f, 3.9f);
		Engine.Run(2f);
		Assert.Equal(6f, bus.transform.position.x, 3);
		// The zero-based index of the level 3 stop is saved, with IsMoveNext 0, before Loading
		// starts scene 3.
		Assert.Equal(2, PlayerPrefs.GetInt("IndexBeginMove"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsMoveNext"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Scene"));
	}

	[Fact]
	public void Bus_MovesBackFromTheSavedStop_ResetStartsFromTheFirst()
	{
		PlayerPrefs.SetInt("IndexBeginMove", 2);
		PlayerPrefs.SetInt("IsMoveNext", 1);
		// Reset ignores the saved index 2, starts at level 1 and clears IndexBeginMove to 0.
		Assert.Equal(1, MapWithStops(true).LevelCurrent);
		Assert.Equal(0, PlayerPrefs.GetInt("IndexBeginMove"));
		PlayerPrefs.SetInt("IndexBeginMove", 2);
		PlayerPrefs.SetInt("IsMoveNext", 1);
		ButtonMap level1 = Add<ButtonMap>("Level1", typeof(BoxCollider2D));
		level1.level = 1;
		Bus bus = MapWithStops(false, level1);
		// Without reset, saved index 2 puts the bus at level 3.
		Assert.Equal(3, bus.LevelCurrent);
		Engine.Press(level1.gameObject);
		Engine.Run(3.1f);
		// The string form of the position is compared, so tiny float differences are rounded away.
		// (2,1) is the level 1 return stop, reached along the return track.
		Assert.Equal(new Vector3(2, 1, 0).ToString(), bus.transform.position.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("IsMoveNext"));
		Assert.Equal(0, PlayerPrefs.GetInt("IndexBeginMove"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds the dialog with every child it references. Both tiles carry AppInAppAdsZoneB so they
	/// can show zone B entries; the dialog is not activated here.
	/// </summary>
	static DialogQuit Dialog()
	{
		DialogQuit dialog = Add<DialogQuit>("DialogQuit");
		dialog.rateButt = Obj("Rate");
		dialog.bg1 = Obj("Bg1");
		dialog.bg2 = Obj("Bg2");
		dialog.frames = Obj("Frames");
		dialog.no1 = Obj("No1");
		dialog.no2 = Obj("No2");
		dialog.yes1 = Obj("Yes1");
		dialog.yes2 = Obj("Yes2");
		dialog.img1 = Obj("Tile1", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AppInAppAdsZoneB));
		dialog.img2 = Obj("Tile2", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AppInAppAdsZoneB));
		return dialog;
	}

	[Fact]
	public void QuitDialog_BackKeyPausesAndOpensItWithTwoTiles_ContinueResumes()
	{
		using LocalServer server = new LocalServer();
		server.Online();
		AppInAppGetter.SetLengthGameZoneB(4);
		for (int i = 0; i < 4; i++) AppInAppGetter.PushGame_ZoneB("id" + i, SpriteOf(8, 8));
		Activate(Add<TestConnect>("LoadAdsApp"));
		DialogQuit dialog = Dialog();
		FullScreen screen = Add<FullScreen>("Main Camera");
		screen.EnableBanner = true;
		screen.dialogQuit = dialog.gameObject;
		PressButtonInDialogQuit resume = Add<PressButtonInDialogQuit>("Continue", typeof(BoxCollider2D));
		resume.mess = "ContinueGame";
		resume.OJReceive = dialog.gameObject;
		Activate(screen, resume);
		Engine.Frame(0.02f);

		// Escape pauses time and audio, hides the banner and opens the dialog in its online layout
		// (bg1 and yes1).
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame(0.02f);
		Assert.True(Time.timeScale == 0 && AudioListener.pause && !MyAdsManager.BannerShown && dialog.gameObject.activeSelf);
		Assert.True(dialog.bg1.activeSelf && !dialog.bg2.activeSelf && dialog.yes1.activeSelf);
		AppInAppAdsZoneB tile = dialog.img1.GetComponent<AppInAppAdsZoneB>();
		Assert.StartsWith("id", tile.linkConnect);
		Assert.Equal(8, tile.GetComponent<SpriteRenderer>().sprite.texture.width);
		// Tapping a tile opens the store page for that tile's link.
		Engine.Tap(dialog.img1);
		Assert.Equal("market://details?id=" + tile.linkConnect, Engine.OpenedUrls.Single());
		Engine.Tap(resume.gameObject);
		Assert.True(Time.timeScale == 1 && !AudioListener.pause && MyAdsManager.BannerShown && !dialog.gameObject.activeSelf);
		// MoreGame builds its store URL from DialogQuit.myURL rather than from a tile.
		dialog.MoreGame();
		Assert.Equal("market://details?id=" + DialogQuit.myURL, Engine.OpenedUrls.Last());
		dialog.QuitGame();
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void DialogQuit_OfflineLayout_AndATileWithNoDataTurnsItOffline()
	{
		TestConnect connect = Add<TestConnect>("LoadAdsApp");
		DialogQuit dialog = Dialog();
		// With no connection, the offline layout shows bg2 and no2 and hides the tiles.
		Activate(connect, dialog);
		Assert.True(dialog.bg2.activeSelf && !dialog.bg1.activeSelf && !dialog.img1.activeSelf && dialog.no2.activeSelf && !dialog.no1.activeSelf);

		// Reopening after the connection returns, with zone B sized but empty, keeps the offline
		// background and hides the rate button. The tile is shown but cannot be tapped because its
		// collider is off.
		dialog.gameObject.SetActive(false);
		connect.Connected = true;
		AppInAppGetter.SetLengthGameZoneB(4);
		dialog.gameObject.SetActive(true);
		Assert.True(dialog.bg2.activeSelf && !dialog.bg1.activeSelf && !dialog.rateButt.activeSelf && dialog.img1.activeSelf);
		Assert.False(dialog.img1.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void Connection_CheckedEveryOneAndAHalfSeconds()
	{
		using LocalServer server = new LocalServer();
		server.Online();
		TestConnect connect = Add<TestConnect>("LoadAdsApp");
		Activate(connect);

		// The first check happens within one frame.
		Engine.Frame(0.02f);
		Assert.True(connect.Connected);
		Offline();
		// After going offline the flag still reads true at 1.4 seconds and false by 1.6, which
		// matches a check every 1.5 seconds.
		Engine.Run(1.4f);
		Assert.True(connect.Connected);
		Engine.Run(0.2f);
		Assert.False(connect.Connected);
		// InternetConnect reads reachability and writes the result back into Connected.
		connect.Connected = true;
		Assert.True(connect.InternetConnect() && connect.Connected);
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(connect.InternetConnect() || connect.Connected);
	}

	[Fact]
	public void Policy_RemoteSettingsShowThePrivacyButtonAndHideThePopup_TermsOpenAndClose()
	{
		// Without remote settings, the privacy button stays hidden and the popup stays shown.
		RemoteControlPolicy bare = Add<RemoteControlPolicy>("Policy");
		bare.BtPrivacy = Obj("BtPrivacy");
		bare.PopUpPolicy_destroy = Obj("PolicyPopup");
		Activate(bare);
		Engine.Frame(0.02f);
		Assert.True(!bare.BtPrivacy.activeSelf && bare.PopUpPolicy_destroy.activeSelf);
		using LocalServer server = new LocalServer();
		ServeRemote(server, "On", "Off");
		server.Online();
		GameObject app = Obj("LoadAdsApp", typeof(TestConnect), typeof(LoadAdsInApp), typeof(LoadRemotePolicy));
		LoadRemotePolicy remote = app.GetComponent<LoadRemotePolicy>();
		remote.LinkServer = server.Url("/remote.xml");
		// Presetting Off shows that the remote reply overrides the inspector value.
		remote.BtPrivacyShow = LoadRemotePolicy.ParentsControl.Off;
		Activate(app);
		Engine.Run(0.1f);
		Assert.Equal(LoadRemotePolicy.ParentsControl.On, remote.BtPrivacyShow);
		Assert.Equal(LoadRemotePolicy.ParentsControl.Off, remote.PolicyShow);

		// A policy component created after the remote load picks up On/Off: it shows the privacy
		// button and hides the destroyable popup.
		RemoteControlPolicy policy = Add<RemoteControlPolicy>("Policy");
		policy.BtPrivacy = Obj("BtPrivacy");
		policy.PopUpPolicy_destroy = new GameObject("PolicyPopup");
		policy.PopUpPolicy2_dontDestroy = Obj("PolicyPopup2");
		Activate(policy);
		Engine.Frame(0.02f);
		Assert.True(policy.BtPrivacy.activeSelf && !policy.PopUpPolicy_destroy.activeSelf);
		policy.SendMessage("ShowPopup");
		Assert.True(policy.PopUpPolicy2_dontDestroy.activeSelf);
		// Losing the connection hides the privacy button again after the next check.
		Offline();
		Engine.Run(1.6f);
		Assert.False(policy.BtPrivacy.activeSelf);

		TermOfUse terms = Add<TermOfUse>("Terms");
		Activate(terms);
		terms.OpenLinkHome();
		Assert.EndsWith("/privacy/", Engine.OpenedUrls.Single());
		terms.ClosePopup();
		Assert.False(terms.gameObject.activeSelf);
		terms.PressOK();
		Engine.Frame(0.02f);
		Assert.Equal("HomeLoading", Application.loadedLevelName);
	}

	[Fact]
	public void Photo_CaptureShowsTheRenderedPictureAndSaveWritesItsPng()
	{
		Directory.CreateDirectory("/mnt/sdcard");
		SoundEffect sound = Sound();
		sound.audioCap = Clip(1f);
		sound.audioCapSucess = Clip(1f);
		Capture capture = Add<Capture>("Capture");
		capture.camera = Add<Camera>("PhotoCamera");
		capture.camera.backgroundColor = new Color(1, 0, 0);
		capture.renderTexture = new RenderTexture(40, 30, 24);
		capture.imgKhunghinh = Add<SpriteRenderer>("Photo");
		capture.Khunghinh = Obj("Frame", typeof(Animator));
		capture.GrBT1 = Obj("Buttons");
		capture.popupFinish = Obj("Popup");
		Activate(capture, capture.GrBT1);
		// The file list is saved before capturing so the new PNG can be found by difference.
		string[] before = Directory.GetFiles("/mnt/sdcard", "*.png");

		// Capturing hides the buttons, shows the frame and plays audioCap. It leaves the camera's
		// target texture null, and the sprite takes the render texture's height of 30.
		capture.SendMessage("CaptureScreen");
		Assert.True(!capture.GrBT1.activeSelf && capture.Khunghinh.activeSelf && capture.camera.targetTexture == null);
		Assert.Same(sound.audioCap, sound.audio.clip);
		Assert.Equal(30, capture.imgKhunghinh.sprite.texture.height);
		// Saving restores the buttons, shows the finish popup, hides the frame and plays the
		// success clip.
		capture.save();
		Assert.True(capture.GrBT1.activeSelf && capture.popupFinish.activeSelf && !capture.Khunghinh.activeSelf);
		Assert.Same(sound.audioCapSucess, sound.audio.clip);
		string saved = Directory.GetFiles("/mnt/sdcard", "*.png").Except(before).Single();
		StbImageSharp.ImageResult png = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(saved), StbImageSharp.ColorComponents.RedGreenBlue);
		File.Delete(saved);
		Assert.Equal(new[] { 40, 30 }, new[] { png.Width, png.Height });
		// The first pixel must be pure red, the camera background, which shows that the saved PNG
		// holds the rendered picture.
		Assert.Equal(new byte[] { 255, 0, 0 }, png.Data.Take(3));
	}
}
