/*
 * Plays the Level scene from Scenes.Level: the throttle button, the target at z = 45 with a 5-unit
 * sphere, and the missile. The tests check the throttle and close-call prefs, the earning for each
 * time-bar value, and what sets off the explosion.
 */
using UnityEngine;
using Xunit;
using static VehicleSelectionTests;

public class LevelTests
{
	[Fact]
	public void ThrottleFollowsATouchOnTheHudButtonAndClosecallsCountsSeconds()
	{
		Play("Level", "touch Throttle began", "touch Target ended", "touch Throttle ended 1");
		Assert.Equal(1f, PlayerPrefs.all["throttle"]);
		Play("Level", "touch Throttle began", "touch Throttle ended", "frames 98");
		Assert.Equal(0f, PlayerPrefs.all["throttle"]);
		Assert.Equal(2, PlayerPrefs.GetInt("closecalls"));
	}

	[Fact]
	public void GameCalculationEarnsByTheTimeBar()
	{
		// Each tuple holds a time-bar value, the expected earning and whether the game is over;
		// only the negative bar ends the game.
		foreach (var (bar, earning, over) in new[] { ("0.6", 150, false), ("0.4", 120, false), ("0.1", 90, false), ("-0.1", 0, true) })
		{
			Play("Level", "set Throttle timeBarValue " + bar, "send Throttle gameCalculation");
			var hud = Find("Throttle").GetComponent<HudCameraScript>();
			Assert.Equal(earning, hud.earning);
			Assert.Equal(over, hud.gameOver);
		}
	}

	[Fact]
	public void MissileInLineTurnsToTheTargetAndExplodesIt()
	{
		Play("Level", "pref targetInLine 1", "frames 10");
		Assert.True(Find("Missile").GetComponent<Collider>().enabled);
		Assert.True(Find("Explosion").activeSelf);
		Play("Level", "set Target radius 0.1", "pref targetInLine 1", "frames 10");
		Assert.True(Find("Explosion").activeSelf);
	}

	[Fact]
	public void MissileNotInLineFliesStraightPast()
	{
		Play("Level", "frames 10");
		Assert.Equal("(0, 0, 110)", Find("Missile").transform.position.ToString());
		Assert.False(Find("Missile").GetComponent<Collider>().enabled);
		Assert.False(Find("Explosion").activeSelf);
		try
		{
			Application.targetFrameRate = 25;
			Play("Level", "frames 24");
			Assert.Equal("(0, 0, 500)", Find("Missile").transform.position.ToString());
		}
		finally
		{
			// targetFrameRate is static and feeds both Time values, so it goes back to 50 even
			// when an assertion fails.
			Application.targetFrameRate = 50;
		}
	}

	[Fact]
	public void TargetExplodesForABulletButNotForAnotherTag()
	{
		foreach (var tag in new[] { "bullet", "Untagged" })
		{
			Play("Level");
			// Made after Play, the shot joins the Level scene's objects; at the target's position
			// the two spheres overlap, so the next Engine.Frame sends OnCollisionEnter to both.
			var shot = new GameObject("Shot") { tag = tag };
			shot.AddComponent<Collider>();
			shot.transform.position = Find("Target").transform.position;
			Engine.Frame();
			Assert.Equal(tag == "bullet", Find("Explosion").activeSelf);
		}
	}
}
