// Plays level 1 on the stand-in engine. It builds the level-1 scene as a scene load would (objects
// inactive, fields filled, then activated), then does what a player and the animator would: taps,
// drags tools onto their targets, fires the action clips' animation events, and prints each step
// from the state of the game's own objects.
using System;
using UnityEngine;

static class Program
{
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

    static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 5000 && !done(); i++) Engine.Frame(0.02f);
        if (!done()) throw new InvalidOperationException("the level stopped moving on");
    }

    static void DragOnto(GameObject tool, GameObject target)
    {
        Engine.Press(tool);
        Engine.Drag(tool, new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        Console.WriteLine("Dragged " + tool.name + " to " + tool.transform.position + ", onto " + target.name);
        Engine.Touch(tool, target);
    }

    static void ItemActive(ActiveToPlay item)
    {
        WaitFor(() => item.collider2D.enabled);
        Console.WriteLine("[" + Time.time.ToString("F1") + "s] Item active: " + item.name + (item.Help != null ? ", hint shown: " + item.Help.activeSelf : ""));
    }

    static void Main()
    {
        GameObject camera = Obj("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        SoundEffect sound = Obj("BGScreen", typeof(AudioSource), typeof(SoundEffect)).GetComponent<SoundEffect>();
        sound.audioFinishAction = Clip("finish", 1f);
        EffDoneAction eff = Obj("EffManager", typeof(EffDoneAction)).GetComponent<EffDoneAction>();
        eff.Eff = new GameObject("StarEff");
        ButtonControl buttons = Obj("ButtonControl", typeof(ButtonControl)).GetComponent<ButtonControl>();

        GameObject popup = Obj("PopupFinish", typeof(BoxCollider2D), typeof(TweenPress2));
        TweenPress2 next = popup.GetComponent<TweenPress2>();
        next.timeEff = 0.1f;
        next.EnableCallback = true;
        next.OJCallback = buttons.gameObject;
        next.MessageCallback = "PlayDone1";
        FinishScreen finish = Obj("FinishScreen", typeof(FinishScreen)).GetComponent<FinishScreen>();
        finish.PopupFinish = popup;

        BabyLevel1 baby = Obj("Baby", typeof(AudioSource), typeof(SkeletonAnimation), typeof(BabyLevel1)).GetComponent<BabyLevel1>();
        baby.BabyAni = baby.GetComponent<SkeletonAnimation>();
        baby.BabyAni.skeletonDataAsset = new SkeletonDataAsset();
        baby.BabyAni.skeletonDataAsset.skeletonData.Animations.Add(new Spine.Animation("votay", 1.2f));
        baby.BabyAni.skeletonDataAsset.skeletonData.Animations.Add(new Spine.Animation("stand", 2f));
        baby.BabyAni.AnimationName = "stand";
        baby.audioSmile = Clip("smile", 2f);
        baby.audioClapHand = Clip("clap", 2f);
        baby.finish = finish;
        GameObject showerTarget = Obj("ShowerTarget", typeof(BoxCollider2D));
        GameObject head = Obj("BabyHead", typeof(BoxCollider2D));
        GameObject body = Obj("BabyBody", typeof(BoxCollider2D));

        ActiveToPlay tap = Obj("Voi", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(OpenWater)).GetComponent<ActiveToPlay>();
        ActiveToPlay shower = Obj("Shower", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(DrapItem), typeof(DrapShower_Level1)).GetComponent<ActiveToPlay>();
        ActiveToPlay soap = Obj("SoapHead", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(DrapItem), typeof(CheckDrapItem_Level1)).GetComponent<ActiveToPlay>();
        ActiveToPlay sponge = Obj("SpongeBody", typeof(BoxCollider2D), typeof(ActiveToPlay), typeof(DrapItem), typeof(CheckDrapItem_Level1)).GetComponent<ActiveToPlay>();
        baby.ItemsNeed = new[] { shower, soap, sponge };
        foreach (ActiveToPlay item in baby.ItemsNeed)
        {
            item.collider2D.enabled = false;
            item.Help = Obj("Help" + item.name);
            item.transform.position = new Vector3(-4, -2, 0);
        }
        tap.collider2D.enabled = false;
        tap.Help = Obj("HelpVoi");

        OpenWater water = tap.GetComponent<OpenWater>();
        water.MyHelp = tap.Help;
        water.WatereffParticle = Obj("WaterParticle");
        water.WaterInBontam = Obj("WaterInBontam", typeof(Animator));
        water.WaterInBontam.GetComponent<Animator>().enabled = false;
        water.Control = Obj("VoiControl");
        water.audioWater = Clip("water", 3f);
        water.NextItem = shower;

        DrapShower_Level1 showerDrop = shower.GetComponent<DrapShower_Level1>();
        showerDrop.Target = showerTarget.GetComponent<Collider2D>();
        showerDrop.ActionClean = Obj("ShowerAction", typeof(Animator));

        ActionCleanBubble[] actions = new ActionCleanBubble[2];
        for (int i = 0; i < 2; i++)
        {
            ActionCleanBubble action = Obj(i == 0 ? "ActionHead" : "ActionBody", typeof(AudioSource), typeof(Animator), typeof(ActionCleanBubble)).GetComponent<ActionCleanBubble>();
            action.IsCleanHead = i == 0;
            GameObject[] bubbles = new GameObject[3];
            for (int b = 0; b < bubbles.Length; b++) bubbles[b] = Obj(i == 0 ? "BubbleHead" : "BubbleBody", typeof(SpriteRenderer), typeof(SoapDestroy));
            if (i == 0) action.BubblesHead = bubbles; else action.BubblesBody = bubbles;
            action.Baby = baby;
            action.SoundPlay = sound;
            action.effManager = eff;
            action.effTransformHead = head.transform;
            action.effTransformBody = body.transform;
            action.audiowater = Clip("shower", 2f);
            actions[i] = action;
        }
        CheckDrapItem_Level1 soapDrop = soap.GetComponent<CheckDrapItem_Level1>();
        soapDrop.Target = head.GetComponent<Collider2D>();
        soapDrop.ActionForItem = actions[0].gameObject;
        CheckDrapItem_Level1 spongeDrop = sponge.GetComponent<CheckDrapItem_Level1>();
        spongeDrop.Target = body.GetComponent<Collider2D>();
        spongeDrop.ActionForItem = actions[1].gameObject;

        MomTalking mom = Obj("Mom", typeof(AudioSource), typeof(MomTalking), typeof(MomSmile)).GetComponent<MomTalking>();
        mom.audioTalk = Clip("talk", 3f);
        mom.MouthAni = Obj("MomMouth", typeof(Animator)).GetComponent<Animator>();
        mom.FirstItem = tap;

        Engine.LevelLoaded += level => Console.WriteLine("Level loaded: " + Application.loadedLevelName
            + ", UnlockLevel2 = " + PlayerPrefs.GetInt("UnlockLevel2") + ", IsPlayGameNext = " + PlayerPrefs.GetInt("IsPlayGameNext"));

        // The scene load: every object but the action objects, the hints, the water and the popup starts active.
        foreach (GameObject go in new[] { camera, sound.gameObject, eff.gameObject, buttons.gameObject, finish.gameObject, baby.gameObject,
            showerTarget, head, body, tap.gameObject, shower.gameObject, soap.gameObject, sponge.gameObject, water.WatereffParticle,
            water.Control, mom.gameObject, mom.MouthAni.gameObject })
            go.SetActive(true);
        foreach (ActionCleanBubble action in actions)
            foreach (GameObject bubble in action.IsCleanHead ? action.BubblesHead : action.BubblesBody) bubble.SetActive(true);

        Engine.Frame(0.02f);
        Console.WriteLine("Mom talks: mouth state " + mom.MouthAni.GetInteger("state") + ", for " + mom.audioTalk.length + "s");
        ItemActive(tap);
        Engine.Tap(tap.gameObject);
        Console.WriteLine("Tapped Voi: water in the tub " + water.WaterInBontam.activeSelf + ", tap turned to " + water.Control.transform.localRotation.eulerAngles.z);

        ItemActive(shower);
        DragOnto(shower.gameObject, showerTarget);
        Console.WriteLine("Shower action playing: " + showerDrop.ActionClean.activeSelf);
        Engine.Frame(0.02f);
        baby.SendMessage("DoneAction1");
        Console.WriteLine("Baby plays: " + baby.BabyAni.Playing.name);

        for (int i = 0; i < 2; i++)
        {
            ActiveToPlay item = i == 0 ? soap : sponge;
            ActionCleanBubble action = actions[i];
            ItemActive(item);
            Console.WriteLine("Baby plays: " + baby.BabyAni.Playing.name);
            DragOnto(item.gameObject, i == 0 ? head : body);
            Console.WriteLine(action.name + " playing: " + action.gameObject.activeSelf + ", " + item.name + " shown: " + item.gameObject.activeSelf);
            action.SendMessage("CleanBegin");
            GameObject[] bubbles = i == 0 ? action.BubblesHead : action.BubblesBody;
            WaitFor(() => Array.TrueForAll(bubbles, b => b == null));
            Console.WriteLine("[" + Time.time.ToString("F1") + "s] Bubbles washed off: " + bubbles.Length);
            action.SendMessage("DoneActionClean");
            Console.WriteLine("Baby plays: " + baby.BabyAni.Playing.name + ", effect shown: " + (GameObject.Find("StarEff(Clone)") != null));
        }

        WaitFor(() => popup.activeSelf);
        Console.WriteLine("[" + Time.time.ToString("F1") + "s] Finish popup shown: " + popup.name);
        Engine.Tap(popup);
        WaitFor(() => Application.loadedLevelName != null);
    }
}
