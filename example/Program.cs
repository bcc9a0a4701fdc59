// Plays level 1 on the stand-in engine: loads the level-1 scene, then does what a player and the
// animator would: taps, drags tools onto their targets, fires the action clips' animation events,
// and prints each step from the state of the game's own objects.
using System;
using UnityEngine;

static class Program
{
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
		Console.WriteLine("[" + Time.time.ToString("F1") + "s] Item active: " + item.name + ", hint shown: " + item.Help.activeSelf);
	}

	static void Main()
	{
		Engine.LevelLoaded += level => Console.WriteLine("Level loaded: " + Application.loadedLevelName
			+ ", UnlockLevel2 = " + PlayerPrefs.GetInt("UnlockLevel2") + ", IsPlayGameNext = " + PlayerPrefs.GetInt("IsPlayGameNext"));
		Level1Scene scene = Level1Scene.Load();
		BabyLevel1 baby = scene.Baby;

		Engine.Frame(0.02f);
		Console.WriteLine("Mom talks: mouth state " + scene.Mom.MouthAni.GetInteger("state") + ", for " + scene.Mom.audioTalk.length + "s");
		ItemActive(scene.Tap);
		Engine.Tap(scene.Tap.gameObject);
		Console.WriteLine("Tapped Voi: water in the tub " + scene.Water.WaterInBontam.activeSelf + ", tap turned to " + scene.Water.Control.transform.localRotation.eulerAngles.z);

		ItemActive(scene.Shower);
		DragOnto(scene.Shower.gameObject, scene.ShowerTarget);
		Console.WriteLine("Shower action playing: " + scene.ShowerAction.activeSelf);
		Engine.Frame(0.02f);
		baby.SendMessage("DoneAction1");
		Console.WriteLine("Baby plays: " + baby.BabyAni.Playing.name);

		for (int i = 0; i < 2; i++)
		{
			ActiveToPlay item = i == 0 ? scene.Soap : scene.Sponge;
			ActionCleanBubble action = scene.Actions[i];
			ItemActive(item);
			Console.WriteLine("Baby plays: " + baby.BabyAni.Playing.name);
			DragOnto(item.gameObject, i == 0 ? scene.Head : scene.Body);
			Console.WriteLine(action.name + " playing: " + action.gameObject.activeSelf + ", " + item.name + " shown: " + item.gameObject.activeSelf);
			action.SendMessage("CleanBegin");
			GameObject[] bubbles = scene.Bubbles(i);
			WaitFor(() => Array.TrueForAll(bubbles, b => b == null));
			Console.WriteLine("[" + Time.time.ToString("F1") + "s] Bubbles washed off: " + bubbles.Length);
			action.SendMessage("DoneActionClean");
			Console.WriteLine("Baby plays: " + baby.BabyAni.Playing.name + ", effect shown: " + (GameObject.Find("StarEff(Clone)") != null));
		}

		WaitFor(() => scene.Popup.activeSelf);
		Console.WriteLine("[" + Time.time.ToString("F1") + "s] Finish popup shown: " + scene.Popup.name);
		Engine.Tap(scene.Popup);
		WaitFor(() => Application.loadedLevelName != null);
	}
}
