/*
 * Tests the ad pipeline against a LocalServer. Loader components fetch the zone B XML, the sprite
 * sheet and the remote settings into the static AppInAppGetter lists, and AppInAppAds or the
 * getter itself is read back. Each test switches the server online, activates its components, then
 * advances time with Engine.Run or Engine.Frame so downloads and timed swaps finish before the
 * asserts. Tests that push entries directly set the zone length first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	/// <summary>
	/// Four ids and an img element pointing at the served sheet; the i-th id is paired with the
	/// i-th quarter of the sheet.
	/// </summary>
	static string ZoneBXml(LocalServer server)
	{
		return "<?xml version=\"1.0\"?><ads><ids>b1,b2,b3,b4</ids><img>" + server.Url("/sheet.png") + "</img></ads>";
	}

	[Fact]
	public void CrossPromotion_ZoneBSheetAndRemoteZoneACReachTheTilesAndTheCornerBanner()
	{
		using LocalServer server = new LocalServer();
		// A 64x64 sheet, so each of the four zone B tiles is a 32x32 quarter.
		server.Files["/sheet.png"] = Png(64, 64);
		server.Add("/zoneb.xml", ZoneBXml(server));
		ServeRemote(server, "On", "On");
		server.Online();
		GameObject app = Obj("LoadAdsApp", typeof(TestConnect), typeof(LoadAdsInApp), typeof(LoadAdsInApp_ZoneB), typeof(LoadRemotePolicy));
		app.GetComponent<LoadAdsInApp_ZoneB>().LinkServer = server.Url("/zoneb.xml");
		app.GetComponent<LoadRemotePolicy>().LinkServer = server.Url("/remote.xml");
		AppInAppAds corner = Add<AppInAppAds>("Corner", typeof(SpriteRenderer), typeof(BoxCollider2D));
		corner.isFirst = true;
		corner.renderBG = Add<SpriteRenderer>("CornerBG");
		Activate(app, corner);

		Engine.Run(0.1f);
		Assert.Equal(new[] { "b1", "b2", "b3", "b4" }, AppInAppGetter.games_zoneB.Select(g => g.GetLink()));
		// Quarters are taken row by row from the top left, with y measured from the bottom: b1
		// (0,32), b2 (32,32), b3 (0,0), b4 (32,0).
		Assert.Equal(new[] { 0f, 32f, 0f, 32f }, AppInAppGetter.games_zoneB.Select(g => g.GetImage().rect.x));
		Assert.Equal(new[] { 32f, 32f, 0f, 0f }, AppInAppGetter.games_zoneB.Select(g => g.GetImage().rect.y));
		Assert.Equal(32f, AppInAppGetter.games_zoneB[3].GetImage().rect.width);
		// The remote entry keeps its comma-joined link as a single string rather than splitting
		// it.
		Assert.Equal("e,f,g,h", AppInAppGetter.GetGame_ZoneACEnd().GetLink());
		Assert.Equal(32, AppInAppGetter.GetGame_ZoneACEnd().GetImage().texture.width);
		// The corner needs a further second before its sprite, background and collider are all
		// live.
		Engine.Run(1f);
		Assert.Equal(64, corner.GetComponent<SpriteRenderer>().sprite.texture.width);
		Assert.True(corner.renderBG.enabled && corner.collider2D.enabled);
		Engine.Tap(corner.gameObject);
		Assert.Equal("market://details?id=c", Engine.OpenedUrls.Single());
	}

	[Fact]
	public void AppInAppAds_ShowsTheQuartersInTurnAndBlanksOffline()
	{
		using LocalServer server = new LocalServer();
		server.Online();
		// A length of 1 with one 64x32 sprite, so each quarter the corner shows is 32x16.
		AppInAppGetter.SetLengthGameZoneACEnd(1);
		AppInAppGetter.PushGame_ZoneACEnd("a,b,c,d", SpriteOf(64, 32));
		Activate(Add<TestConnect>("LoadAdsApp"));
		AppInAppAds corner = Add<AppInAppAds>("Corner", typeof(SpriteRenderer), typeof(BoxCollider2D));
		corner.renderBG = Add<SpriteRenderer>("CornerBG");
		Activate(corner);
		SpriteRenderer render = corner.GetComponent<SpriteRenderer>();

		string[] seen = new string[5];
		Engine.Run(0.1f);
		// Each one-second tick moves to the next quarter, bottom row first: c (0,0), d (32,0), a
		// (0,16), b (32,16), then back to c. The link follows the quarter, with a as the top-left
		// one.
		for (int tick = 0; tick < 5; tick++)
		{
			Engine.Run(1f);
			Rect r = render.sprite.rect;
			seen[tick] = r.x + "," + r.y + "," + r.width + "," + r.height + " " + corner.linkConnect;
		}
		Assert.Equal(new[] { "0,0,32,16 c", "32,0,32,16 d", "0,16,32,16 a", "32,16,32,16 b", "0,0,32,16 c" }, seen);
		Offline();
		// 1.6 seconds is more than one 1.5-second connection check, so the corner has noticed the
		// loss and blanked its sprite, collider and background.
		Engine.Run(1.6f);
		Assert.Null(render.sprite);
		Assert.False(corner.collider2D.enabled);
		Assert.False(corner.renderBG.enabled);
	}

	[Fact]
	public void AppInAppGetter_PushPastTheLengthGoesBackToSlot0_EmptyZonesGiveNull_ZoneBNeverRepeatsOnTheSecondCall()
	{
		// With a length of 1 the second push overwrites slot 0. Zones that were never filled
		// return null.
		AppInAppGetter.SetLengthGameZoneAC(1);
		AppInAppGetter.PushGame_ZoneAC("first", null);
		AppInAppGetter.PushGame_ZoneAC("second", null);
		Assert.Equal("second", AppInAppGetter.GetGame_ZoneAC().GetLink());
		Assert.Null(AppInAppGetter.GetGame_ZoneACEnd());
		Assert.Null(AppInAppGetter.GetGame_ZoneB());

		AppInAppGetter.SetLengthGameZoneB(4);
		for (int i = 0; i < 4; i++) AppInAppGetter.PushGame_ZoneB("id" + i, null);
		// Consecutive calls must differ 200 times over, which rules out a random pick that could
		// repeat.
		for (int i = 0; i < 200; i++) Assert.NotSame(AppInAppGetter.GetGame_ZoneB(), AppInAppGetter.GetGame_ZoneB());
	}

	[Fact]
	public void LoadAdsInApp_ZoneB_AReplyOf1000CharactersOrMoreIsIgnored_AMissingSheetLeavesEmptyEntries()
	{
		using LocalServer server = new LocalServer();
		server.Files["/sheet.png"] = Png(8, 8);
		string reply = ZoneBXml(server);
		// Space padding makes the long reply exactly 1000 characters and the short one 999. Only
		// the 999-character reply is parsed.
		server.Add("/long.xml", reply.Replace("<ads>", "<ads>" + new string(' ', 1000 - reply.Length)));
		server.Add("/short.xml", reply.Replace("<ads>", "<ads>" + new string(' ', 999 - reply.Length)));
		// A missing sheet still yields four entries, each with a null image.
		server.Add("/nosheet.xml", reply.Replace("sheet.png", "none.png"));
		server.Online();
		foreach (string path in new[] { "/long.xml", "/short.xml", "/nosheet.xml" })
		{
			LoadAdsInApp_ZoneB loader = Add<LoadAdsInApp_ZoneB>("Loader");
			loader.LinkServer = server.Url(path);
			Activate(loader);
			Engine.Run(0.1f);
			Assert.Equal(path == "/long.xml" ? 0 : 4, AppInAppGetter.LengthZoneB);
			Assert.Equal(path == "/nosheet.xml", AppInAppGetter.LengthZoneB > 0 && AppInAppGetter.games_zoneB.All(g => g.GetImage() == null));
		}
	}

	[Fact]
	public void LoadAdsInApp_AFailedImageStillPushesAnEmptyEntry()
	{
		LoadAdsInApp loader = Add<LoadAdsInApp>("Loader");
		Activate(loader);
		// The image URL cannot be fetched. One frame later the zone holds 2 entries, and the
		// read-back entry has an empty link and no image.
		loader.ParseDataServer("a,b,c,d", "http://127.0.0.1:9/ac.png");
		Engine.Frame(0.02f);
		Assert.Equal(2, AppInAppGetter.LengthZoneAC);
		Assert.Equal(string.Empty, AppInAppGetter.GetGame_ZoneAC().GetLink());
		Assert.Null(AppInAppGetter.GetGame_ZoneAC().GetImage());
	}
}
