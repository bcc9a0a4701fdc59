using System.Linq;
using UnityEngine;
using Xunit;

public class PlayLevelTests : SceneTest
{
    [Fact]
    public void Level1_ItemsFollowOneAnotherToTheFinishScreen()
    {
        SoundEffect sound = Sound();
        EffDoneAction eff = Effects();
        FinishScreen finish = Add<FinishScreen>("Finish");
        finish.PopupFinish = Obj("Popup");
        BabyLevel1 baby = Add<BabyLevel1>("Baby", typeof(AudioSource), typeof(SkeletonAnimation));
        baby.BabyAni = baby.GetComponent<SkeletonAnimation>();
        baby.BabyAni.skeletonDataAsset = new SkeletonDataAsset();
        baby.BabyAni.skeletonDataAsset.skeletonData.Animations.Add(new Spine.Animation("votay", 1f));
        baby.BabyAni.skeletonDataAsset.skeletonData.Animations.Add(new Spine.Animation("stand", 2f));
        baby.finish = finish;
        ActiveToPlay tap = Add<ActiveToPlay>("Tap", typeof(BoxCollider2D), typeof(OpenWater));
        ActiveToPlay shower = Add<ActiveToPlay>("Shower", typeof(BoxCollider2D), typeof(DrapItem), typeof(DrapShower_Level1));
        ActiveToPlay soap = Add<ActiveToPlay>("Soap", typeof(BoxCollider2D), typeof(DrapItem), typeof(CheckDrapItem_Level1));
        ActiveToPlay sponge = Add<ActiveToPlay>("Sponge", typeof(BoxCollider2D), typeof(DrapItem), typeof(CheckDrapItem_Level1));
        baby.ItemsNeed = new[] { shower, soap, sponge };
        foreach (ActiveToPlay item in new[] { tap, shower, soap, sponge }) item.collider2D.enabled = false;
        OpenWater water = tap.GetComponent<OpenWater>();
        water.MyHelp = Obj("Help");
        water.WatereffParticle = Obj("Particle");
        water.WaterInBontam = Obj("Tub", typeof(Animator));
        water.Control = Obj("Handle");
        water.NextItem = shower;
        Collider2D showerSpot = Target("ShowerSpot"), head = Place(Target("Head"), 0, 2), body = Place(Target("Body"), 0, -1);
        DrapShower_Level1 showerDrop = shower.GetComponent<DrapShower_Level1>();
        showerDrop.Target = showerSpot;
        showerDrop.ActionClean = Obj("ShowerAction");
        ActionCleanBubble[] actions = new[] { true, false }.Select(isHead =>
        {
            ActionCleanBubble action = Add<ActionCleanBubble>("Action", typeof(AudioSource));
            action.IsCleanHead = isHead;
            action.BubblesHead = action.BubblesBody = new[] { Add<SoapDestroy>("Bubble", typeof(SpriteRenderer)).gameObject };
            Activate(action.BubblesHead);
            action.Baby = baby;
            action.SoundPlay = sound;
            action.effManager = eff;
            action.effTransformHead = head.transform;
            action.effTransformBody = body.transform;
            return action;
        }).ToArray();
        ActiveToPlay[] tools = { soap, sponge };
        Collider2D[] spots = { head, body };
        for (int i = 0; i < 2; i++)
        {
            tools[i].GetComponent<CheckDrapItem_Level1>().Target = spots[i];
            tools[i].GetComponent<CheckDrapItem_Level1>().ActionForItem = actions[i].gameObject;
        }
        MomTalking mom = Add<MomTalking>("Mom", typeof(AudioSource));
        mom.audioTalk = Clip(2f);
        mom.MouthAni = Add<Animator>("Mouth");
        mom.FirstItem = tap;
        Activate(finish, baby, tap, shower, soap, sponge, showerSpot, head, body, water.WatereffParticle, water.Control, mom, mom.MouthAni);

        Engine.Run(2.1f);
        Assert.True(tap.collider2D.enabled);
        Engine.Tap(tap.gameObject);
        Assert.True(water.WaterInBontam.activeSelf);
        Engine.Run(3.1f);
        Assert.True(shower.collider2D.enabled);
        Engine.Touch(shower.gameObject, showerSpot.gameObject);
        Engine.Frame(0.02f);
        Assert.True(showerDrop.ActionClean.activeSelf && shower == null && !showerSpot.enabled);
        baby.SendMessage("DoneAction1");
        Assert.Equal("votay", baby.BabyAni.Playing.name);
        Engine.Run(3.1f);
        Assert.Equal("stand", baby.BabyAni.Playing.name);
        for (int i = 0; i < 2; i++)
        {
            Assert.True(tools[i].collider2D.enabled);
            Engine.Touch(tools[i].gameObject, spots[i].gameObject);
            Assert.True(actions[i].gameObject.activeSelf && !tools[i].gameObject.activeSelf);
            actions[i].SendMessage("CleanBegin");
            Engine.Run(1.1f);
            Assert.True(actions[i].BubblesHead[0] == null);
            actions[i].SendMessage("DoneActionClean");
            AssertFinish(sound, spots[i]);
            Assert.Equal("votay", baby.BabyAni.Playing.name);
            Engine.Run(3.1f);
        }
        Assert.True(finish.PopupFinish.activeSelf);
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
        spots[0].tag = "1";
        spots[1].tag = "3";
        Activate(tub, sponge, spots[0], spots[1]);
        tub.transform.position = Vector3.zero;

        Rub(sponge, spots[0], 40);
        Assert.True(spots[0] != null && !sponge.Bubbles[0].activeSelf);
        Rub(sponge, spots[1], 45);
        Engine.Frame(0.02f);
        Assert.True(spots[0] == null && sponge.Bubbles[0].activeSelf && !sponge.Bubbles[1].activeSelf && sponge.Bubbles[2].activeSelf);
        AssertFinish(sound, sponge);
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
        CreatBubbleBody gel = Add<CreatBubbleBody>("Gel", typeof(AudioSource), typeof(BoxCollider2D), typeof(DrapItem));
        gel.BubblesInBody = new[] { Obj("B1"), Obj("B2"), Obj("B3") };
        gel.SoundPlay = sound;
        gel.effManager = eff;
        gel.effTransform = gel.transform;
        gel.ShowerActive = Add<ActiveToPlay>("Shower", typeof(BoxCollider2D));
        gel.ShowerActive.collider2D.enabled = false;
        SpriteRenderer foam = Add<SpriteRenderer>("SuatamBody", typeof(BoxCollider2D));
        foam.tag = "2";
        CleanHair comb = Add<CleanHair>("Comb", typeof(BoxCollider2D));
        SpriteRenderer hair = Add<SpriteRenderer>("HairClean", typeof(BoxCollider2D));
        Activate(gel, gel.ShowerActive, foam, comb, hair);

        Rub(gel, foam, 40);
        Assert.True(gel.BubblesInBody[1].activeSelf && gel.ShowerActive.collider2D.enabled);
        AssertFinish(sound, gel);
        Rub(comb, hair, 69);
        Assert.True(hair != null);
        Rub(comb, hair, 3);
        Assert.True(hair == null);

        foreach (bool byMom in new[] { false, true })
        {
            FinishScreen finish = Add<FinishScreen>("Finish");
            finish.PopupFinish = Obj("Popup");
            GameObject towel = Obj("Towel", typeof(AudioSource), typeof(BoxCollider2D), typeof(DrapItem), typeof(MomSmile));
            SpriteRenderer wet = Add<SpriteRenderer>("WaterClean", typeof(BoxCollider2D));
            if (byMom)
            {
                MomCleanWater cleaner = towel.AddComponent<MomCleanWater>();
                cleaner.soundPlay = sound; cleaner.effManager = eff; cleaner.effTransform = towel.transform; cleaner.finish = finish; cleaner.mom = towel.GetComponent<MomSmile>();
            }
            else
            {
                CleanWater cleaner = towel.AddComponent<CleanWater>();
                cleaner.soundPlay = sound; cleaner.effManager = eff; cleaner.effTransform = towel.transform; cleaner.finish = finish; cleaner.mom = towel.GetComponent<MomSmile>();
                cleaner.ZoomBG = Add<Animator>("Zoom");
            }
            Activate(finish, towel, wet);
            Rub(towel.transform, wet, 48);
            Assert.True(wet == null && !finish.PopupFinish.activeSelf);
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
        Activate(mom, brush, tip, mask1, tip.NextShower, wipe.NextItem, pot.Target, tweezers.Target, pluck.EyeBrows[0], pluck.EyeBrows[1], pluck.NextItem, wipe, tweezers.Zoom);

        Rub(tip, mask1, 78);
        Assert.True(tip.NextShower.collider2D.enabled);
        Assert.False(tip.GetComponent<Collider2D>().enabled);
        AssertFinish(sound, mask1);
        Engine.Touch(pot.gameObject, pot.Target.gameObject);
        Assert.True(draw.gameObject.activeSelf && !pot.gameObject.activeSelf && !pot.Target.enabled);
        draw.ShowMask();
        draw.ShowMask();
        draw.DoneAction();
        Assert.True(draw.Mask2.All(m => m.activeSelf) && pot.gameObject.activeSelf && towel.gameObject.activeSelf && !draw.gameObject.activeSelf);
        Rub(wipe, mask1, 101);
        Assert.True(mask1 == null && tweezers.collider2D.enabled);
        Rub(wipe, draw.Mask2[0].transform, 55);
        Rub(wipe, draw.Mask2[1].transform, 55);
        Engine.Frame(0.02f);
        Assert.True(towel == null && pluck.gameObject.activeSelf && wipe.GrWater.activeSelf);
        Engine.Touch(tweezers.gameObject, tweezers.Target.gameObject);
        Assert.True(!tweezers.gameObject.activeSelf && !tweezers.Target.enabled);
        pluck.SendMessage("Clean");
        pluck.SendMessage("Clean");
        pluck.SendMessage("DoneAction");
        Engine.Frame(0.02f);
        Assert.True(pluck.EyeBrows.All(b => b == null) && tweezers.gameObject.activeSelf);
        Assert.Equal(2, tweezers.Zoom.GetInteger("state"));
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
        DrapItemDaugoi shampoo = Place(Add<DrapItemDaugoi>("Shampoo", typeof(BoxCollider2D), typeof(DrapItem)), 4, 4);
        shampoo.Target = Target("Hair");
        ActionDaugoi wash = Add<ActionDaugoi>("Wash", typeof(AudioSource));
        shampoo.MyAction = wash.gameObject;
        wash.Bubbles = new[] { Obj("Bubble") };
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
        Assert.True(combo.HairCleanGR == null && comb.gameObject.activeSelf && !flower.collider2D.enabled);
        AssertFinish(sound, combo);
        Engine.Run(1.52f);
        Assert.Equal(1.4f, combo.ZoomOJ.transform.localScale.x, 3);
        Assert.True(flower.collider2D.enabled && combo == null);
        Engine.Touch(flower.gameObject, flower.Target.gameObject);
        Assert.Equal(3.5f, flower.transform.position.y);
        Engine.Run(0.5f);
        Assert.Equal(-15f, flower.transform.rotation.eulerAngles.z, 3);
        Engine.Run(0.52f);
        Assert.True(flower.Flowereff.activeSelf && !flower.MyComponent.activeSelf && flower.NextItem.collider2D.enabled);
        Assert.Equal(0f, flower.transform.rotation.eulerAngles.z);
        Assert.Equal(5f, flower.transform.position.x);
        AssertFinish(sound, flower.Flowereff.transform);
    }
}
