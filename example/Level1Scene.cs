// The level-1 scene, built in code as a scene load would: objects inactive, fields filled, then
// activated. The example plays it; the tests play it too.
using System;
using UnityEngine;

public class Level1Scene
{
	public SoundEffect Sound;
	public BabyLevel1 Baby;
	public MomTalking Mom;
	public ActiveToPlay Tap, Shower, Soap, Sponge;
	public OpenWater Water;
	public GameObject ShowerTarget, Head, Body, ShowerAction, Popup;
	public ActionCleanBubble[] Actions = new ActionCleanBubble[2];

	static GameObject Obj(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static AudioClip Clip(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	public static Level1Scene Load()
	{
		Level1Scene scene = new Level1Scene();
		GameObject camera = Obj("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		SoundEffect sound = scene.Sound = Obj("BGScreen", typeof(AudioSource), typeof(SoundEffect)).GetComponent<SoundEffect>();
		sound.audioFinishAction = Clip("finish", 1f);
		EffDoneAction eff = Obj("EffManager", typeof(EffDoneAction)).GetComponent<EffDoneAction>();
		eff.Eff = new GameObject("StarEff");
		ButtonControl buttons = Obj("ButtonControl", typeof(ButtonControl)).GetComponent<ButtonControl>();

		GameObject popup = scene.Popup = Obj("PopupFinish", typeof(BoxCollider2D), typeof(TweenPress2));
		TweenPress2 next = popup.GetComponent<TweenPress2>();
		next.timeEff = 0.1f;
		next.EnableCallback = true;
		next.OJCallback = buttons.gameObject;
		next.MessageCallback = "PlayDone1";
		FinishScreen finish = Obj("FinishScreen", typeof(FinishScreen)).GetComponent<FinishScreen>();
		finish.PopupFinish = popup;

		BabyLevel1 baby = scene.Baby = Obj("Baby", typeof(AudioSource), typeof(SkeletonAnimation), typeof(BabyLevel1)).GetComponent<BabyLevel1>();
		baby.BabyAni = baby.GetComponent<SkeletonAnimation>();
		baby.BabyAni.skeletonDataAsset = new SkeletonDataAsset();
		baby.BabyAni.skeletonDataAsset.skeletonData.Animations.Add(new Spine.Animation("votay", 1.2f));
		baby.BabyAni.skeletonDataAsset.skeletonData.Animations.Add(new Spine.Animation("stand", 2f));
		baby.BabyAni.AnimationName = "stand";
		baby.audioSmile = Clip("smile", 2f);
		baby.audioClapHand = Clip("clap", 2f);
		baby.finish = finish;
		scene.ShowerTarget = Obj("ShowerTarget", typeof(BoxCollider2D));
		scene.Head = Obj("BabyHead", typeof(BoxCollider2D));
		scene.Head.transform.position = new Vector3(0, 2, 0);
		scene.Body = Obj("BabyBody", typeof(BoxCollider2D));
		scene.Body.transform.position = new Vector3(0, -1, 0);

		ActiveToPlay tap = scene.Tap = Obj("Voi", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(OpenWater)).GetComponent<ActiveToPlay>();
		scene.Shower = Obj("Shower", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(DrapItem), typeof(DrapShower_Level1)).GetComponent<ActiveToPlay>();
		scene.Soap = Obj("SoapHead", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(DrapItem), typeof(CheckDrapItem_Level1)).GetComponent<ActiveToPlay>();
		scene.Sponge = Obj("SpongeBody", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(DrapItem), typeof(CheckDrapItem_Level1)).GetComponent<ActiveToPlay>();
		baby.ItemsNeed = new[] { scene.Shower, scene.Soap, scene.Sponge };
		foreach (ActiveToPlay item in baby.ItemsNeed)
		{
			item.collider2D.enabled = false;
			item.Help = Obj("Help" + item.name);
			item.transform.position = new Vector3(-4, -2, 0);
		}
		tap.collider2D.enabled = false;
		tap.Help = Obj("HelpVoi");

		OpenWater water = scene.Water = tap.GetComponent<OpenWater>();
		water.MyHelp = tap.Help;
		water.WatereffParticle = Obj("WaterParticle");
		water.WaterInBontam = Obj("WaterInBontam", typeof(Animator));
		water.WaterInBontam.GetComponent<Animator>().enabled = false;
		water.Control = Obj("VoiControl");
		water.audioWater = Clip("water", 3f);
		water.NextItem = scene.Shower;

		DrapShower_Level1 showerDrop = scene.Shower.GetComponent<DrapShower_Level1>();
		showerDrop.Target = scene.ShowerTarget.GetComponent<Collider2D>();
		showerDrop.ActionClean = scene.ShowerAction = Obj("ShowerAction", typeof(Animator));

		ActiveToPlay[] tools = { scene.Soap, scene.Sponge };
		GameObject[] spots = { scene.Head, scene.Body };
		for (int i = 0; i < 2; i++)
		{
			ActionCleanBubble action = scene.Actions[i] = Obj(i == 0 ? "ActionHead" : "ActionBody", typeof(AudioSource), typeof(Animator), typeof(ActionCleanBubble)).GetComponent<ActionCleanBubble>();
			action.IsCleanHead = i == 0;
			GameObject[] bubbles = new GameObject[3];
			for (int b = 0; b < bubbles.Length; b++) bubbles[b] = Obj(i == 0 ? "BubbleHead" : "BubbleBody", typeof(SpriteRenderer), typeof(SoapDestroy));
			if (i == 0) action.BubblesHead = bubbles; else action.BubblesBody = bubbles;
			action.Baby = baby;
			action.SoundPlay = sound;
			action.effManager = eff;
			action.effTransformHead = scene.Head.transform;
			action.effTransformBody = scene.Body.transform;
			action.audiowater = Clip("shower", 2f);
			CheckDrapItem_Level1 drop = tools[i].GetComponent<CheckDrapItem_Level1>();
			drop.Target = spots[i].GetComponent<Collider2D>();
			drop.ActionForItem = action.gameObject;
		}

		MomTalking mom = scene.Mom = Obj("Mom", typeof(AudioSource), typeof(MomTalking), typeof(MomSmile)).GetComponent<MomTalking>();
		mom.audioTalk = Clip("talk", 3f);
		mom.MouthAni = Obj("MomMouth", typeof(Animator)).GetComponent<Animator>();
		mom.FirstItem = tap;

		// The load: every object but the action objects, the hints, the water and the popup starts active.
		foreach (GameObject go in new[] { camera, sound.gameObject, eff.gameObject, buttons.gameObject, finish.gameObject, baby.gameObject,
			scene.ShowerTarget, scene.Head, scene.Body, tap.gameObject, scene.Shower.gameObject, scene.Soap.gameObject, scene.Sponge.gameObject,
			water.WatereffParticle, water.Control, mom.gameObject, mom.MouthAni.gameObject })
			go.SetActive(true);
		foreach (GameObject bubble in scene.Actions[0].BubblesHead) bubble.SetActive(true);
		foreach (GameObject bubble in scene.Actions[1].BubblesBody) bubble.SetActive(true);
		return scene;
	}

	public GameObject[] Bubbles(int action)
	{
		return action == 0 ? Actions[0].BubblesHead : Actions[1].BubblesBody;
	}
}
