/*
 * Walks the game's play steps (bath, scrub, mask, hair, flower, dress-up and the mother's talk)
 * through the scripted engine, with one test per chain of steps. Each test builds inactive objects
 * with the SceneTest helpers, wires their fields by hand, and activates them together. It then
 * advances time with Engine.Run or Engine.Frame and touches, drags or taps objects, asserting
 * state after each step. Rub holds a contact for a number of 0.02 s frames, so a frame count works
 * as a duration: 40 frames is 0.8 s. AssertFinish finds and destroys the star clone, so a frame
 * must pass before the next finish can be told apart from the last.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayLevelTests : SceneTest
{
	[Fact]
	public void Level1_ItemsFollowOneAnotherToTheFinishScreenAndItsNextButton()
	{
		Level1Scene scene = Level1Scene.Load();
		BabyLevel1 baby = scene.Baby;

		// At the 3.1 s mark the test expects the tap to be usable and its help shown. Tapping it
		// fills the tub, and another 3.1 s opens the shower.
		Engine.Run(3.1f);
		Assert.True(scene.Tap.collider2D.enabled && scene.Tap.Help.activeSelf);
		Engine.Tap(scene.Tap.gameObject);
		Assert.True(scene.Water.WaterInBontam.activeSelf);
		Engine.Run(3.1f);
		Assert.True(scene.Shower.collider2D.enabled);
		Engine.Touch(scene.Shower.gameObject, scene.ShowerTarget);
		Engine.Frame(0.02f);
		// Comparing to null also catches an object Unity has destroyed, so this asserts the shower
		// object is gone after one frame while its action plays.
		Assert.True(scene.ShowerAction.activeSelf && scene.Shower == null && !scene.ShowerTarget.GetComponent<Collider2D>().enabled);
		// The action's end is sent directly rather than played out. The baby's "votay" animation
		// must then give way to "stand" within 3.7 s.
		baby.SendMessage("DoneAction1");
		Assert.Equal("votay", baby.BabyAni.Playing.name);
		Engine.Run(3.7f);
		Assert.Equal("stand", baby.BabyAni.Playing.name);
		ActiveToPlay[] tools = { scene.Soap, scene.Sponge };
		GameObject[] spots = { scene.Head, scene.Body };
		// Index i pairs each tool with its spot and its action in scene.Actions, so the three
		// arrays must keep the same order.
		for (int i = 0; i < 2; i++)
		{
			Assert.True(tools[i].collider2D.enabled);
			Engine.Touch(tools[i].gameObject, spots[i]);
			Assert.True(scene.Actions[i].gameObject.activeSelf && !tools[i].gameObject.activeSelf);
			scene.Actions[i].SendMessage("CleanBegin");
			Engine.Run(1.1f);
			// After 1.1 s of cleaning, every bubble of this step must be destroyed.
			Assert.True(scene.Bubbles(i).All(b => b == null));
			scene.Actions[i].SendMessage("DoneActionClean");
			Assert.Equal("votay", baby.BabyAni.Playing.name);
			Assert.Equal(spots[i].transform.position.ToString(), GameObject.Find("StarEff(Clone)").transform.position.ToString());
			// The star is removed so the next pass's Find sees only the new one. The 3.7 s run
			// also lets the deferred destroy take effect.
			UnityEngine.Object.Destroy(GameObject.Find("StarEff(Clone)"));
			Engine.Run(3.7f);
		}
		Assert.True(scene.Popup.activeSelf);
		Engine.Tap(scene.Popup);
		Engine.Run(0.3f);
		// Tapping the popup leaves for SelectLevel within 0.3 s and stores 1 under UnlockLevel2.
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel2"));
	}

	[Fact]
	public void Scrub_SpotsTurnToBubblesThenTheTubLeavesAndTheShowerComes()
	{
		SoundEffect sound = Sound();
		TweenManager tub = Place(Add<TweenManager>("Tub"), 0, -5);
		CleanDautam sponge = Place(Add<CleanDautam>("Sponge", typeof(AudioSource), typeof(BoxCollider2D), typeof(DrapItem)), 3, 3);
		sponge.Parent = tub.gameObject;
		sponge.Shower = Obj("Shower");
		sponge.SoundPlay = sound;
		sponge.effManager = Effects();
		sponge.effTransform = sponge.transform;
		sponge.Bubbles = new[] { Obj("B1"), Obj("B2"), Obj("B3") };
		SpriteRenderer[] spots = { Add<SpriteRenderer>("Dautam", typeof(BoxCollider2D)), Add<SpriteRenderer>("Dautam", typeof(BoxCollider2D)) };
		// Tags "1" and "3" pick the bubbles. The test expects Bubbles[0] for tag "1" and
		// Bubbles[2] for tag "3", while Bubbles[1] has no spot and stays off.
		spots[0].tag = "1";
		spots[1].tag = "3";
		Activate(tub, sponge, spots[0], spots[1]);
		tub.transform.position = Vector3.zero;

		Rub(sponge, spots[0], 40);
		// With timeScale at 0, these 40 frames add no scrub time. After 40 scaled frames the first
		// spot must still exist with its bubble off.
		Time.timeScale = 0f;
		Rub(sponge, spots[1], 40);
		Time.timeScale = 1f;
		Assert.True(spots[0] != null && !sponge.Bubbles[0].activeSelf);
		// 45 more frames (0.9 s) finish the spots. One more frame lets the destroyed spot read as
		// null.
		Rub(sponge, spots[1], 45);
		Engine.Frame(0.02f);
		Assert.True(spots[0] == null && sponge.Bubbles[0].activeSelf && !sponge.Bubbles[1].activeSelf && sponge.Bubbles[2].activeSelf);
		AssertFinish(sound, sponge);
		// Two seconds after the finish, the shower is shown, the sponge is destroyed and the tub
		// is hidden.
		Engine.Run(2f);
		Assert.True(sponge.Shower.activeSelf && sponge == null);
		Assert.False(tub.gameObject.activeSelf);
		Assert.Equal(-5f, tub.transform.position.y);
	}

	[Fact]
	public void Scrub_EachCleanerFinishesOnceNothingIsLeft()
	{
		SoundEffect sound = Sound();
		EffDoneAction eff = Effects();
		// The gel, comb and towel cleaners each finish when their target is rubbed away.
		CreatBubbleBody gel = Add<CreatBubbleBody>("Gel", typeof(AudioSource), typeof(BoxCollider2D), typeof(DrapItem));
		gel.BubblesInBody = new[] { Obj("B1"), Obj("B2"), Obj("B3") };
		gel.SoundPlay = sound;
		gel.effManager = eff;
		gel.effTransform = gel.transform;
		gel.ShowerActive = Add<ActiveToPlay>("Shower", typeof(BoxCollider2D));
		gel.ShowerActive.collider2D.enabled = false;
		gel.audioClean = Clip(1f);
		SpriteRenderer foam = Add<SpriteRenderer>("SuatamBody", typeof(BoxCollider2D));
		// Tag "2" makes the gel turn on BubblesInBody[1] and enable the shower.
		foam.tag = "2";
		CleanHair comb = Add<CleanHair>("Comb", typeof(BoxCollider2D));
		SpriteRenderer hair = Add<SpriteRenderer>("HairClean", typeof(BoxCollider2D));
		Activate(gel, gel.ShowerActive, foam, comb, hair);

		Rub(gel, foam, 40);
		Assert.True(gel.BubblesInBody[1].activeSelf && gel.ShowerActive.collider2D.enabled);
		AssertFinish(sound, gel);
		Engine.Run(0.3f);
		// The gel's one-second cleaning clip must already be stopped 0.3 s after the finish.
		Assert.False(gel.audio.isPlaying);
		// 69 frames (1.38 s) leave the hair, and 3 more (1.44 s in all) remove it. So the comb's
		// threshold lies between these two times.
		Rub(comb, hair, 69);
		Assert.True(hair != null);
		Rub(comb, hair, 3);
		Assert.True(hair == null);

		// The same checks run for the plain towel cleaner and for the mother's version. Each pass
		// gets new objects.
		foreach (bool byMom in new[] { false, true })
		{
			FinishScreen finish = Add<FinishScreen>("Finish");
			finish.PopupFinish = Obj("Popup");
			GameObject towel = Obj("Towel", typeof(AudioSource), typeof(BoxCollider2D), typeof(DrapItem), typeof(MomSmile));
			SpriteRenderer wet = Add<SpriteRenderer>("WaterClean", typeof(BoxCollider2D));
			// dynamic lets one set of assignments serve both cleaner types, which share these
			// member names. Only CleanWater is given a ZoomBG.
			dynamic cleaner = towel.AddComponent(byMom ? typeof(MomCleanWater) : typeof(CleanWater));
			cleaner.soundPlay = sound;
			cleaner.effManager = eff;
			cleaner.effTransform = towel.transform;
			cleaner.finish = finish;
			cleaner.mom = towel.GetComponent<MomSmile>();
			if (!byMom) cleaner.ZoomBG = Add<Animator>("Zoom");
			Activate(finish, towel, wet);
			Rub(towel.transform, wet, 48);
			Assert.True(wet == null && !finish.PopupFinish.activeSelf);
			// The popup is not shown when the wet spot goes. It appears 1.1 s later for the
			// mother's cleaner and 2.1 s later for the plain one.
			Engine.Run(byMom ? 1.1f : 2.1f);
			Assert.True(finish.PopupFinish.activeSelf);
		}
	}

	[Fact]
	public void Mask_DrawnInTwoStepsThenCleanedThenTheEyebrowsPlucked()
	{
		SoundEffect sound = Sound();
		EffDoneAction eff = Effects();
		MomSmile mom = Add<MomSmile>("Mom", typeof(AudioSource));
		DrapItem brush = Place(Add<DrapItem>("Brush"), 4, 0);
		DrawMask1 tip = Add<DrawMask1>("Tip", typeof(BoxCollider2D));
		SpriteRenderer mask1 = Place(Add<SpriteRenderer>("Mask1", typeof(BoxCollider2D)), 0, 2);
		// The first mask starts fully transparent, drawn in by the tip that hangs under the brush.
		mask1.color = new Color(1, 1, 1, 0);
		tip.Target = mask1.GetComponent<Collider2D>();
		tip.soundPlay = sound; tip.effManager = eff; tip.Parent = brush.gameObject; tip.eyeAni = Add<Animator>("Eye");
		tip.NextShower = Add<ActiveToPlay>("Pot", typeof(BoxCollider2D), typeof(DrapItem), typeof(DrapItemDrawMask2));
		tip.NextShower.collider2D.enabled = false;
		DrapItemDrawMask2 pot = tip.NextShower.GetComponent<DrapItemDrawMask2>();
		pot.Target = Target("Face");
		ActionDrawMask2 draw = Add<ActionDrawMask2>("Draw2", typeof(AudioSource));
		pot.myAction = draw.gameObject;
		draw.Mask2 = new[] { Obj("mask2", typeof(SpriteRenderer), typeof(BoxCollider2D)), Obj("mask2", typeof(SpriteRenderer), typeof(BoxCollider2D)) };
		draw.myItem = pot.gameObject;
		DrapItem towel = Place(Add<DrapItem>("Towel"), -4, 0);
		CleanMask wipe = Add<CleanMask>("Wipe", typeof(BoxCollider2D));
		draw.NextItem = towel.gameObject;
		wipe.Target = mask1.GetComponent<Collider2D>();
		wipe.soundPlay = sound; wipe.effManager = eff; wipe.effTransform = wipe.transform; wipe.Parent = towel.gameObject; wipe.mom = mom;
		wipe.GrWater = Obj("Water");
		wipe.NextItem = Add<ActiveToPlay>("Tweezers", typeof(BoxCollider2D), typeof(DrapItem), typeof(DrapItemCleanEyebrow));
		DrapItemCleanEyebrow tweezers = wipe.NextItem.GetComponent<DrapItemCleanEyebrow>();
		tweezers.Target = Target("Brows");
		tweezers.Zoom = Add<Animator>("Zoom");
		ActionCleanEyeBrow pluck = Add<ActionCleanEyeBrow>("Pluck", typeof(AudioSource));
		tweezers.myAction = wipe.NextItem2 = pluck.gameObject;
		pluck.EyeBrows = new[] { Add<SpriteRenderer>("Brow1").gameObject, Add<SpriteRenderer>("Brow2").gameObject };
		pluck.CamZoom = tweezers.Zoom; pluck.myItem = tweezers.gameObject; pluck.soundPlay = sound; pluck.effManager = eff; pluck.effTransform = pluck.transform; pluck.mom = mom;
		pluck.NextItem = Add<ActiveToPlay>("Next", typeof(BoxCollider2D));
		pluck.NextItem.collider2D.enabled = false;
		wipe.NextItem.collider2D.enabled = false;
		// Only the listed objects start active. Draw2, Pluck, the towel and the water group stay
		// off until a step turns them on.
		Activate(mom, brush, tip, mask1, tip.NextShower, wipe.NextItem, pot.Target, tweezers.Target, pluck.EyeBrows[0], pluck.EyeBrows[1], pluck.NextItem, wipe, tweezers.Zoom);

		// 78 frames (1.56 s) of brushing complete the first mask. This enables the pot and
		// disables the tip's own collider.
		Rub(tip, mask1, 78);
		Assert.True(tip.NextShower.collider2D.enabled);
		Assert.False(tip.GetComponent<Collider2D>().enabled);
		AssertFinish(sound, mask1);
		Engine.Touch(pot.gameObject, pot.Target.gameObject);
		Assert.True(draw.gameObject.activeSelf && !pot.gameObject.activeSelf && !pot.Target.enabled);
		// Two ShowMask calls reveal both second masks. DoneAction hides the draw action, brings
		// back the pot and shows the towel.
		draw.ShowMask();
		draw.ShowMask();
		draw.DoneAction();
		Assert.True(draw.Mask2.All(m => m.activeSelf) && pot.gameObject.activeSelf && towel.gameObject.activeSelf && !draw.gameObject.activeSelf);
		// 101 frames of wiping destroy the first mask and enable the tweezers. 55 frames on each
		// second mask then finish the wipe.
		Rub(wipe, mask1, 101);
		Assert.True(mask1 == null && tweezers.collider2D.enabled);
		Rub(wipe, draw.Mask2[0].transform, 55);
		Rub(wipe, draw.Mask2[1].transform, 55);
		Engine.Frame(0.02f);
		Assert.True(towel == null && pluck.gameObject.activeSelf && wipe.GrWater.activeSelf);
		Engine.Touch(tweezers.gameObject, tweezers.Target.gameObject);
		Assert.True(!tweezers.gameObject.activeSelf && !tweezers.Target.enabled);
		// Two Clean messages and DoneAction stand in for the pluck animation's events. The brows
		// must be destroyed and the zoom animator set to state 2.
		pluck.SendMessage("Clean");
		pluck.SendMessage("Clean");
		pluck.SendMessage("DoneAction");
		Engine.Frame(0.02f);
		Assert.True(pluck.EyeBrows.All(b => b == null) && tweezers.gameObject.activeSelf);
		Assert.Equal(2, tweezers.Zoom.GetInteger("state"));
		// One second after plucking, the next item is enabled and the pluck action is destroyed.
		Engine.Run(1f);
		Assert.True(pluck.NextItem.collider2D.enabled && pluck == null);
	}

	[Fact]
	public void CleanMask_PhaseTwoOnlyAfterPhaseOne()
	{
		DrapItem towel = Add<DrapItem>("Towel");
		CleanMask wipe = Add<CleanMask>("Wipe", typeof(BoxCollider2D));
		wipe.Parent = towel.gameObject;
		wipe.Target = Target("Mask1");
		wipe.Target.gameObject.AddComponent<SpriteRenderer>();
		SpriteRenderer mask2 = Add<SpriteRenderer>("mask2", typeof(BoxCollider2D));
		Activate(towel, wipe, wipe.Target, mask2);

		// The first mask is never wiped, so 60 frames on a second mask must leave it in place and
		// fully opaque.
		Rub(wipe, mask2, 60);
		Assert.True(mask2 != null);
		Assert.Equal(1f, mask2.color.a);
	}

	[Fact]
	public void HairAndGel_EachToolStartsItsActionAndTheActionFinishes()
	{
		SoundEffect sound = Sound();
		EffDoneAction eff = Effects();
		MomSmile mom = Add<MomSmile>("Mom", typeof(AudioSource));
		// The shampoo is placed at x = 4 and moved to x = 0 before the touch. The test expects it
		// back at x = 4 once its action starts.
		DrapItemDaugoi shampoo = Place(Add<DrapItemDaugoi>("Shampoo", typeof(BoxCollider2D), typeof(DrapItem)), 4, 4);
		shampoo.Target = Target("Hair");
		ActionDaugoi wash = Add<ActionDaugoi>("Wash", typeof(AudioSource));
		shampoo.MyAction = wash.gameObject;
		wash.Bubbles = new[] { Obj("Bubble") };
		// Effect transforms get distinct positions so AssertFinish can tell where each star was
		// made.
		wash.myItem = shampoo.gameObject; wash.SoundPlay = sound; wash.effManager = eff; wash.effTransform = Place(Obj("HairEff").transform, 1, 1);
		DrapSuatam gel = Add<DrapSuatam>("Gel", typeof(BoxCollider2D), typeof(DrapItem));
		wash.NextItem = gel.gameObject.AddComponent<ActiveToPlay>();
		gel.collider2D.enabled = false;
		gel.Target = Target("Body");
		ActionSuatam lather = Add<ActionSuatam>("Lather");
		gel.MyAction = lather.gameObject;
		lather.BubbleEff = Obj("Foam"); lather.MyItem = gel.gameObject; lather.SoundPlay = sound; lather.effManager = eff; lather.effTransform = Place(Obj("BodyEff").transform, 2, 2); lather.mom = mom;
		DrapComboHair comb = Add<DrapComboHair>("Comb", typeof(BoxCollider2D), typeof(DrapItem));
		lather.NextItem = comb.gameObject.AddComponent<ActiveToPlay>();
		comb.collider2D.enabled = false;
		comb.Target = Target("Head");
		ComboHair combo = Place(Add<ComboHair>("Combo", typeof(AudioSource)), 3, 3);
		comb.MyAction = combo.gameObject;
		combo.ComboHairOJ = comb.gameObject; combo.effManager = eff; combo.SoundPlay = sound; combo.HairCleanGR = Obj("HairGroup"); combo.ZoomOJ = Obj("ZoomGroup");
		DrapItemFlower flower = Place(Add<DrapItemFlower>("Flower", typeof(BoxCollider2D), typeof(DrapItem)), 5, 0);
		combo.ItemsActive = new[] { flower.gameObject };
		flower.gameObject.AddComponent<ActiveToPlay>();
		flower.collider2D.enabled = false;
		flower.Target = Place(Target("Ear"), 0, 3);
		flower.SoundPlay = sound; flower.effManager = eff; flower.mom = mom; flower.MyComponent = Obj("FlowerInHand"); flower.Flowereff = Place(Obj("FlowerOnHead").transform, 6, 6).gameObject;
		flower.NextItem = Add<ActiveToPlay>("Next", typeof(BoxCollider2D));
		flower.NextItem.collider2D.enabled = false;
		Activate(mom, shampoo, shampoo.Target, gel, gel.Target, comb, comb.Target, combo.HairCleanGR, combo.ZoomOJ, flower, flower.Target, flower.MyComponent, flower.NextItem);

		shampoo.transform.position = new Vector3(0, 4, 0);
		Engine.Touch(shampoo.gameObject, shampoo.Target.gameObject);
		Assert.True(wash.gameObject.activeSelf && !shampoo.gameObject.activeSelf && !shampoo.Target.enabled);
		Assert.Equal(4f, shampoo.transform.position.x);
		wash.ShowBubble();
		wash.Done();
		Engine.Frame(0.02f);
		Assert.True(wash.Bubbles[0].activeSelf && shampoo.gameObject.activeSelf && gel.collider2D.enabled && wash == null);
		AssertFinish(sound, wash.effTransform);
		Engine.Run(0.3f);
		Engine.Touch(gel.gameObject, gel.Target.gameObject);
		lather.ShowBubble();
		lather.Done();
		Assert.True(lather.BubbleEff.activeSelf && gel.gameObject.activeSelf && comb.collider2D.enabled);
		AssertFinish(sound, lather.effTransform);
		Engine.Run(0.3f);
		Engine.Touch(comb.gameObject, comb.Target.gameObject);
		Assert.True(combo.gameObject.activeSelf && !comb.gameObject.activeSelf);
		combo.SendMessage("DoneAction");
		Engine.Frame(0.02f);
		// Right after DoneAction, the hair group is destroyed and the comb returns, but the flower
		// stays disabled. 1.52 s later the zoom group's x scale is 1.4 and the flower is enabled.
		Assert.True(combo.HairCleanGR == null && comb.gameObject.activeSelf && !flower.collider2D.enabled);
		AssertFinish(sound, combo);
		Engine.Run(1.52f);
		Assert.Equal(1.4f, combo.ZoomOJ.transform.localScale.x, 3);
		Assert.True(flower.collider2D.enabled && combo == null);
		Engine.Touch(flower.gameObject, flower.Target.gameObject);
		// Touching the ear at y = 3 puts the flower at y = 3.5. It then tilts and, 1.02 s after
		// the touch, returns to x = 5 with no rotation, showing the flower on the head.
		Assert.Equal(3.5f, flower.transform.position.y);
		Engine.Run(0.5f);
		Assert.Equal(-15f, flower.transform.rotation.eulerAngles.z, 3);
		Engine.Run(0.52f);
		Assert.True(flower.Flowereff.activeSelf && !flower.MyComponent.activeSelf && flower.NextItem.collider2D.enabled);
		Assert.Equal(0f, flower.transform.rotation.eulerAngles.z);
		Assert.Equal(5f, flower.transform.position.x);
		AssertFinish(sound, flower.Flowereff.transform);
	}

	[Fact]
	public void DressUp_TailsModelsAndGroupsChange()
	{
		SoundEffect sound = Sound();
		ChangeDuoi tails = Place(Add<ChangeDuoi>("Tails"), 1, 1);
		tails.duois = new[] { Obj("Tail1"), Obj("Tail2") };
		tails.soundPlay = sound;
		tails.eff = Effects();
		ItemManager model = Add<ItemManager>("Model");
		model.Items = new[] { Obj("Dress0"), Obj("Dress1"), Obj("Dress2") };
		ChangeModelWithIndex pick = Add<ChangeModelWithIndex>("Pick");
		pick.Model = model;
		pick.index = 2;
		ChangeModelWithIndex next = Add<ChangeModelWithIndex>("Next");
		next.Model = model;
		next.IsAutoChange = true;
		CheckShowGR tab = Add<CheckShowGR>("Tab");
		tab.gr_active = Obj("Hats");
		tab.gr_disactive = new[] { Obj("Shoes"), tab.gr_active };
		Activate(tails, model, pick, next, tab, tab.gr_disactive[0]);

		// Starting with both tails off, two ChangeModel messages leave only the second tail shown.
		// A third message wraps back to the first.
		tails.SendMessage("ChangeModel");
		tails.SendMessage("ChangeModel");
		Assert.True(!tails.duois[0].activeSelf && tails.duois[1].activeSelf);
		AssertFinish(sound, tails);
		// A frame must pass so the destroyed star is gone before AssertFinish looks for the next
		// one.
		Engine.Frame(0.02f);
		tails.SendMessage("ChangeModel");
		Assert.True(tails.duois[0].activeSelf && !tails.duois[1].activeSelf);
		AssertFinish(sound, tails);
		// Index 2 shows only Dress2. Each auto-change call then steps on with wrap-around, 0 then
		// 1.
		pick.ChangeModel();
		Assert.Equal(new[] { false, false, true }, model.Items.Select(i => i.activeSelf));
		next.ChangeModel();
		Assert.Equal(new[] { true, false, false }, model.Items.Select(i => i.activeSelf));
		next.ChangeModel();
		Assert.Equal(new[] { false, true, false }, model.Items.Select(i => i.activeSelf));
		// Hats is also listed among the groups to hide, yet it must end up shown. Only CloseAllGr
		// hides it.
		tab.ShowMyGr();
		Assert.True(tab.gr_active.activeSelf && !tab.gr_disactive[0].activeSelf);
		tab.CloseAllGr();
		Assert.False(tab.gr_active.activeSelf);
	}

	[Fact]
	public void MomAndHelpers_TalkSmileHintsAndDraggedTools()
	{
		Camera camera = Add<Camera>("Main Camera");
		// The MainCamera tag lets the drag code find the camera for mapping screen points to world
		// points.
		camera.tag = "MainCamera";
		MomTalking mom = Add<MomTalking>("Mom", typeof(AudioSource), typeof(MomSmile));
		mom.audioTalk = Clip(1f);
		mom.MouthAni = mom.GetComponent<MomSmile>().MouthAni = Add<Animator>("Mouth");
		mom.FirstItem = Place(Add<ActiveToPlay>("Cup", typeof(BoxCollider2D), typeof(DrapItem), typeof(GetLocalPosToUseDrap)), 2, 2);
		mom.FirstItem.IsGetLocal = true;
		mom.FirstItem.collider2D.enabled = false;
		DrapNanmun nail = Add<DrapNanmun>("Nail", typeof(BoxCollider2D));
		// The null entry in Helps must not stop pressing or releasing the nail.
		nail.Helps = new[] { Obj("Hint"), null };
		nail.ZoomBG = Add<Animator>("Zoom");
		Activate(camera, mom, mom.FirstItem, nail);
		GameObject cup = mom.FirstItem.gameObject;

		Engine.Frame(0.02f);
		// One frame after activation the mouth is at state 2 with the talk clip playing. After the
		// one-second clip it drops to 0 and the cup is enabled.
		Assert.Equal(2, mom.MouthAni.GetInteger("state"));
		Assert.True(mom.audio.isPlaying);
		// The cup is moved from (2, 2) to (0, -3) before the drag starts. A released drag must
		// return it here, not to its placed position.
		cup.transform.position = new Vector3(0, -3, 0);
		Engine.Run(1.02f);
		Assert.Equal(0, mom.MouthAni.GetInteger("state"));
		Assert.True(mom.FirstItem.collider2D.enabled);
		Engine.Press(cup);
		// Dragging to the right edge at mid-height puts the cup at x ≈ 6.667 under this camera.
		Engine.Drag(cup, new Vector3(Screen.width, Screen.height / 2f, 0));
		Assert.Equal(6.667f, cup.transform.position.x, 3);
		Engine.Release(cup);
		Engine.Run(0.32f);
		Assert.Equal(new Vector3(0, -3, 0).ToString(), cup.transform.position.ToString());
		Engine.Press(cup);
		Engine.Drag(cup, new Vector3(Screen.width, Screen.height / 2f, 0));
		// StopMove before the release keeps the cup where the drag left it, 0.32 s later.
		cup.GetComponent<DrapItem>().StopMove();
		Engine.Release(cup);
		Engine.Run(0.32f);
		Assert.Equal(6.667f, cup.transform.position.x, 3);

		mom.GetComponent<MomSmile>().Smile();
		Assert.Equal(1, mom.MouthAni.GetInteger("state"));
		Engine.Run(2.02f);
		Assert.Equal(0, mom.MouthAni.GetInteger("state"));
		// Holding the nail shows the hint and sets the zoom animator to state 1. Letting go hides
		// the hint and sets state 2.
		Engine.Press(nail.gameObject);
		Assert.True(nail.Helps[0].activeSelf);
		Assert.Equal(1, nail.ZoomBG.GetInteger("state"));
		Engine.Release(nail.gameObject);
		Assert.False(nail.Helps[0].activeSelf);
		Assert.Equal(2, nail.ZoomBG.GetInteger("state"));
	}
}
