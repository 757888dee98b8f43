/*
 * Drives both vehicle-selection scenes through Program.Play with a script of commands, then checks
 * which vehicle shows, the lock and price, the earnings and prefs, where the dialogs stand, and
 * which Android calls were printed. Output is captured by swapping Console's writer. That writer,
 * the engine's lists and PlayerPrefs are all static, so the assembly attribute runs the tests one
 * at a time.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class VehicleSelectionTests
{
	// Runs the example from a scene with these commands; returns what was printed.
	public static string Play(string scene, params string[] commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		// The commands go in one per line, read as text.
		Program.Play(scene, new StringReader(string.Join("\n", commands)));
		return output.ToString();
	}

	public static GameObject Find(string name) => Program.Find(name);

	[Fact]
	public void BrowsingShowsOneVehicleWithItsLockPriceEarningsAndVolume()
	{
		Play("Vehicle Selection", "pref TotalEarning 700", "send Selection righetBtn");
		Assert.False(Find("Vehicle1").activeSelf);
		Assert.True(Find("Vehicle2").activeSelf);
		Assert.True(Find("Lock").activeSelf);
		Assert.Equal("1500", Find("Price").GetComponent<TextMesh>().text);
		Assert.Equal("   700", Find("Total").GetComponent<Text>().text);
		Assert.Equal(0f, Find("Selection").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ArrowsHideAtEitherEnd()
	{
		Play("Vehicle Selection");
		Assert.False(Find("Left").activeSelf);
		Assert.True(Find("Right").activeSelf);
		// Right three times, left once, then right again moves the index 0→1→2→3→2→3, so the
		// fourth and last vehicle shows and the right arrow hides.
		Play("Vehicle Selection", "send Selection fun_right_button", "send Selection fun_right_button", "send Selection fun_right_button", "send Selection fun_left_button", "send Selection fun_right_button");
		Assert.True(Find("Vehicle4").activeSelf);
		Assert.Equal("2500", Find("Price").GetComponent<TextMesh>().text);
		Assert.True(Find("Left").activeSelf);
		Assert.False(Find("Right").activeSelf);
	}

	[Fact]
	public void SelectTakesAnUnlockedVehicleOrSlidesInTheUnlockDialog()
	{
		var log = Play("Vehicle Selection", "send Selection Select");
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
		Assert.Contains("LoadLevel Vehicle Selection 1", log);
		Assert.Contains("currentActivity.StartTwo", log);
		// Select loaded the other scene: LoadLevel set it pending, and the frame's LoadPending
		// built it. Of the builds in Scenes, only the Vehicle Selection 1 one makes a Background.
		Assert.NotNull(GameObject.Find("Background"));
		Play("Vehicle Selection", "pref TotalEarning 1800", "send Selection righetBtn", "send Selection Select", "frames 60");
		// The dialog was built at y = -12. Sixty frames are 1.2 s at 50 frames a second, after
		// which it is expected at y = -1.
		Assert.Equal(-1f, Find("UnlockDialog").transform.position.y);
	}

	[Fact]
	public void SelectingALockedVehicleWithTooFewEarningsAsksToBuyCoins()
	{
		var log = Play("Vehicle Selection", "pref TotalEarning 1000", "send Selection righetBtn", "send Selection Select", "frames 60");
		// AndroidJavaObject.Call prints every AddCoin call as unpaid and adds nothing, so the
		// earnings stay at 1000 and the unlock dialog stays where it was built.
		Assert.Contains("currentActivity.AddCoin: unpaid", log);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(-12f, Find("UnlockDialog").transform.position.y);
	}

	[Fact]
	public void UnlockDialogYesBuysTheVehicleAndNoKeepsTheEarnings()
	{
		Play("Vehicle Selection", "pref TotalEarning 1800", "send Selection righetBtn", "send Selection Select", "frames 60", "click Yes", "frames 60");
		// 1800 minus the 1500 price that Vehicle2 shows leaves 300.
		Assert.Equal(300, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle2"));
		Assert.False(Find("Lock").activeSelf);
		Assert.Equal(-12f, Find("UnlockDialog").transform.position.y);
		Play("Vehicle Selection", "pref TotalEarning 1800", "send Selection righetBtn", "send Selection Select", "frames 60", "click No", "frames 60");
		Assert.Equal(1800, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle2"));
		Assert.Equal(-12f, Find("UnlockDialog").transform.position.y);
	}

	[Fact]
	public void BackAsksForTheMainMenu()
	{
		Assert.Contains("LoadLevel Main Menu", Play("Vehicle Selection", "send Selection Back"));
	}

	[Fact]
	public void ClickingTheArrowsBrowsesAndSwipesTheBackground()
	{
		Play("Vehicle Selection 1", "pref TotalEarning 1800", "click Right", "frames 60");
		// Background was built at x = 0 and is expected 5 to the right after the arrow click and
		// 60 frames.
		Assert.Equal(5f, Find("Background").transform.position.x);
		Assert.True(Find("Vehicle2").activeSelf);
		Assert.True(Find("Left").activeSelf);
		Assert.True(Find("Lock").activeSelf);
		Assert.Equal("1500", Find("Price").GetComponent<TextMesh>().text);
		var log = Play("Vehicle Selection 1", "click shop-01", "click Left");
		// Splitting on the phrase gives one part more than the number of times it occurs, so
		// exactly one click sound is printed across the two clicks.
		Assert.Equal(1, log.Split("PlayOneShot click").Length - 1);
		Assert.True(Find("Vehicle1").activeSelf);
	}

	[Fact]
	public void UnlockDialogYesBuysTheVehicleThenSelectAsksForItsLevel()
	{
		var log = Play("Vehicle Selection 1", "pref TotalEarning 1800", "click Right", "click Select", "frames 60", "click Yes", "frames 60", "click Select");
		Assert.Equal(300, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle22"));
		Assert.Equal(-12f, Find("UnlockDialog").transform.position.y);
		Assert.Equal(2, PlayerPrefs.GetInt("Vehicle123"));
		Assert.Equal(1, PlayerPrefs.GetInt("groundattack"));
		Assert.Contains("LoadLevel Level Selection 2", log);
		Assert.Contains("currentActivity.StartThree", log);
		Play("Vehicle Selection 1", "send Selection fun_right_button", "send Selection fun_right_button", "send Selection fun_right_button");
		Assert.Equal("2500", Find("Price").GetComponent<TextMesh>().text);
		log = Play("Vehicle Selection 1", "pref TotalEarning 3000", "send Selection fun_right_button", "send Selection fun_right_button", "send Selection fun_right_button", "click Select", "frames 60", "click Yes", "frames 60", "click Select");
		Assert.Equal(4, PlayerPrefs.GetInt("Vehicle123"));
		Assert.Contains("LoadLevel Level Selection 4", log);
	}

	[Fact]
	public void UnlockDialogNoKeepsTheEarningsAndBackReturns()
	{
		Play("Vehicle Selection 1", "pref TotalEarning 1800", "click Right", "click Select", "frames 60", "click No", "frames 60", "click Back");
		Assert.Equal(1800, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle22"));
		Assert.Equal(-12f, Find("UnlockDialog").transform.position.y);
		// Of the builds in Scenes, only the Vehicle Selection one puts a VehicleSelection on
		// Selection, so Back rebuilt that scene.
		Assert.NotNull(Find("Selection").GetComponent<VehicleSelection>());
	}

	[Fact]
	public void TooFewEarningsBringTheCashDialogThatAddsNoCoins()
	{
		var log = Play("Vehicle Selection 1", "pref TotalEarning 1000", "click Right", "click Select", "frames 60", "click AddCoin");
		// CashDialog is built at y = -12; here it is expected slid up to -1, with the AddCoin2
		// call printed as unpaid.
		Assert.Equal(-1f, Find("CashDialog").transform.position.y);
		Assert.Contains("currentActivity.AddCoin2: unpaid", log);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalEarning"));
		Play("Vehicle Selection 1", "pref TotalEarning 1000", "click Right", "click Select", "frames 60", "click Close", "frames 60");
		Assert.Equal(-12f, Find("CashDialog").transform.position.y);
	}
}
