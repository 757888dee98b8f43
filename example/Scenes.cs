// The scenes that Unity's editor holds for the game, built in code: the objects, their places and components, and
// every inspector field that the scripts use. Cameras stand at x = y = 0, z = -10; the scene itself at z = 0.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Vehicle Selection"] = Selection<VehicleSelection, Text>;
		Engine.scenes["Vehicle Selection 1"] = Selection<VehicleSelection1, TextMesh>;
		Engine.scenes["Level"] = Level;
		Engine.scenes["Main Menu"] = MainMenu;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null, bool collider = false)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		if (collider)
		{
			g.AddComponent<Collider>();
		}
		return g;
	}

	static Camera MakeCamera(string name)
	{
		var camera = Make(name, 0, 0).AddComponent<Camera>();
		camera.transform.localPosition = new Vector3(0, 0, -10);
		return camera;
	}

	// Both vehicle-selection screens: their script on "Selection", wired by field name.
	static void Selection<TScript, TText>() where TScript : MonoBehaviour where TText : Component
	{
		MakeCamera("MainCamera").gameObject.tag = "MainCamera";
		var script = Make("Selection", 0, 6).AddComponent<TScript>();
		script.gameObject.AddComponent<AudioSource>();
		var lockedImage = Make("Lock", 0, -2);
		Make("Price", 0, -1, lockedImage).AddComponent<TextMesh>();
		var total = Make("Total", 6, 4);
		total.AddComponent<TText>();
		var vehicles = new GameObject[4];
		for (int i = 0; i < vehicles.Length; i++)
		{
			vehicles[i] = Make("Vehicle" + (i + 1), 2 * i - 3, 2);
			vehicles[i].SetActive(i == 0);
		}
		var cashDialog = Make("CashDialog", 8, -12);
		var unlockDialog = Make("UnlockDialog", 0, -12);
		var fields = new Dictionary<string, object>
		{
			["adio"] = new AudioClip { name = "click" },
			["selectbuttonaudio"] = new AudioClip { name = "select" },
			["audiounlockbuttonyes"] = new AudioClip { name = "unlock" },
			["HudCamera"] = MakeCamera("HudCamera"),
			["leftButton"] = Make("Left", -6, 0, null, true),
			["rightButton"] = Make("Right", 6, 0, null, true),
			["backButton"] = Make("Back", -6, 4, null, true),
			["selectButton"] = Make("Select", 6, -4, null, true),
			["totalEarningTxt"] = total,
			["gamevideo"] = Make("Video", -6, -4),
			["lockedImage"] = lockedImage,
			["cashDialog"] = cashDialog,
			["cashDialogButton"] = Make("Close", -2, 0, cashDialog, true),
			["cashAddCoin"] = Make("AddCoin", 2, 0, cashDialog, true),
			["unlockDialog"] = unlockDialog,
			["unlockDialogYesButton"] = Make("Yes", -2, 0, unlockDialog, true),
			["unlockDialogNoButton"] = Make("No", 2, 0, unlockDialog, true),
			["List"] = vehicles,
		};
		foreach (var field in fields)
		{
			typeof(TScript).GetField(field.Key)?.SetValue(script, field.Value);
		}
		if (script is VehicleSelection1)
		{
			Make("Background", 0, 0).AddComponent<swipeme>();
			Make("shop-01", 0, 4, null, true);
		}
	}

	// The HUD's throttle button, a target, and a missile fired at it that misses when it flies straight on.
	static void Level()
	{
		var button = Make("Throttle", -5, -4, null, true);
		button.AddComponent<HudCameraScript>().HudCamera = MakeCamera("HudCamera");
		var target = Make("Target", 30, 0, null, true);
		target.tag = "target";
		target.transform.localPosition = new Vector3(30, 0, 45);
		target.GetComponent<Collider>().radius = 5;
		target.AddComponent<whatifdestroyed>().explosion = Make("Explosion", 0, 0, target);
		var missile = Make("Missile", 0, 0, null, true);
		missile.tag = "missile";
		missile.GetComponent<Collider>().enabled = false;
		missile.AddComponent<iAmFired>();
	}

	// The house-ad banner, four levels under the menu's top object.
	static void MainMenu()
	{
		var banner = Make("Banner", 0, 0, Make("Anchor", 0, 0, Make("Panel", 0, 0, Make("Camera", 0, 0, Make("UIRoot", 0, 0)))), true);
		banner.AddComponent<houseadnew>().tempmat = new Material();
	}
}
