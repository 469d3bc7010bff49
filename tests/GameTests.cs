// Drives the host as a player would: types its commands, then checks what came back. The engine's
// state is static, so the tests run one at a time and each sets the PlayerPrefs it depends on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Calls Execute directly, not through Main, so an exception reaches the test. The finally
	/// block restores the console however the loop ends, and the captured text is returned.
	/// </summary>
	static string Type(params string[] commands)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (var command in commands)
				Program.Execute(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Prefs persist in memory across tests, so each level starts from Arrested False, sound on and
	/// the given dollars. The level command then runs the level's first frame.
	/// </summary>
	static string Level(int level, int dollars = 0)
	{
		return Type("set Arrested False", "set SoundOn True", "set Dollars " + dollars, "level " + level);
	}

	/// <summary>
	/// Only the current level's objects are listed, and the first match in creation order wins.
	/// </summary>
	static GameObject Find(string nameOrTag) { return Engine.objects.Find(o => o.tag == nameOrTag || o.name == nameOrTag); }
	static bool Active(string nameOrTag) { return Find(nameOrTag).activeSelf; }
	static int Dollars { get { return PlayerPrefs.GetInt("Dollars"); } }
	static int Counter { get { return PlayerPrefs.GetInt("Counter"); } }
	static CarControl Car { get { return Program.Hud.getSelectedCar(); } }
	static bool Drawn(string kind, string name) { return GUI.drawn.Any(d => d.kind == kind && d.name == name); }
	/// <summary>
	/// Counts the output lines that contain the text, for example how many times an ad was shown.
	/// </summary>
	static int Count(string output, string line) { return output.Split('\n').Count(l => l.Contains(line)); }

	/// <summary>
	/// Picks scheme 1, which starts the clock. It then takes the pickup, waits out its 2 s, takes
	/// the drop-off and waits for completion. The last second lets the complete screen be drawn
	/// before the caller checks it.
	/// </summary>
	static string ClearLevel1()
	{
		return Type("click control1", "hit Majic", "wait 2.1", "hit Majic1", "wait 4.1", "wait 1");
	}

	[Fact]
	public void Level1PicksUpThePassengerAndDropsThemOff()
	{
		Level(1, 100);
		Type("click control1");
		// Choosing scheme 1 starts the level with only the first point, the waiting passenger and
		// the navigator shown.
		Assert.True(Active("Majic") && Active("Passenger") && Active("Navigator"));
		Assert.False(Active("Majic1") || Active("Audiance") || Active("SetAudiance"));
		Assert.Equal(0, Counter);

		Type("hit Majic");
		// Majic1 is still inactive, so the hit command cannot reach it; a direct collision checks
		// that the drop-off is ignored while the pickup is under way. The pickup pays 25 at once,
		// so 100 becomes 125.
		Engine.Collide(Car.gameObject, Find("Majic1"));
		Assert.Equal(125, Dollars);
		Type("wait 2.1");
		Assert.Equal(1, Counter);
		Assert.True(Active("Majic1") && Active("SetAudiance"));
		Assert.False(Active("Passenger") || Active("Majic"));

		// The drop-off counts within 1.1 s, but the level is not complete yet.
		Type("hit Majic1", "wait 1.1");
		Assert.Equal(2, Counter);
		Assert.Equal("True", PlayerPrefs.GetString("AudianceDropped"));
		Assert.True(Active("Audiance"));
		Assert.False(Active("Navigator") || Active("SetAudiance"));
		Assert.Equal("False", PlayerPrefs.GetString("LevelComplete"));

		// Completion, about 4 s after the drop-off, adds 250 (125 to 375), stops scaled time and
		// draws the win background over the whole 800 by 480 screen.
		Type("wait 3");
		Assert.Equal(375, Dollars);
		Assert.Equal("True", PlayerPrefs.GetString("LevelComplete"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(GUI.drawn, d => d.name == "gamewinbg" && d.rect.width == 800 && d.rect.height == 480);
	}

	[Fact]
	public void Level1IgnoresTheDropOffBeforeThePickupCounts()
	{
		Level(1);
		Type("click control1", "hit Majic");
		// The drop-off point is touched before the pickup's delay has counted. Even after 5 s,
		// Counter stays at 1 and the level is not complete.
		Engine.Collide(Car.gameObject, Find("Majic1"));
		Type("wait 5");
		Assert.Equal(1, Counter);
		Assert.Equal("False", PlayerPrefs.GetString("LevelComplete"));
	}

	[Fact]
	public void FourPointLevelTakesThePointsInOrder()
	{
		Level(4, 100);
		Type("click control1");
		Assert.True(Active("Passenger") && Active("Audiance1") && Active("Audiance3"));
		// Level 4 uses the four-point script, and touching Majic2 out of order counts nothing.
		Engine.Collide(Car.gameObject, Find("Majic2"));
		Type("wait 2.1");
		Assert.Equal(0, Counter);

		string[] points = { "Majic", "Majic1", "Majic2", "Majic3" };
		string[] dropped = { null, "AudianceDropped", "AudianceDropped1", "AudianceDropped2" };
		// Each point in turn raises Counter by one, hides itself and shows the next. Points 2 to 4
		// each set their drop flag.
		for (int i = 0; i < 4; i++)
		{
			Assert.True(Active(points[i]));
			Type("hit " + points[i], "wait 2.1");
			Assert.Equal(i + 1, Counter);
			Assert.False(Active(points[i]));
			if (i < 3)
				Assert.True(Active(points[i + 1]));
			if (dropped[i] != null)
				Assert.Equal("True", PlayerPrefs.GetString(dropped[i]));
		}
		Assert.Equal("False", PlayerPrefs.GetString("LevelComplete"));
		// Two seconds after the last point the level completes. The reward here is 50 (100 to
		// 150), and the navigator is hidden.
		Type("wait 2");
		Assert.Equal(150, Dollars);
		Assert.Equal("True", PlayerPrefs.GetString("LevelComplete"));
		Assert.True(Drawn("Texture", "gamewinbg"));
		Assert.False(Active("Navigator"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void TruckContactTurnsItsLightsOnForTwoSeconds(int level)
	{
		// Level 1 and level 2 use different passenger scripts, and both must light the truck for 2
		// s.
		Level(level);
		Type("click control1");
		Assert.False(Active("TruckLeftLight") || Active("TruckRightLight"));
		Type("hit Truck");
		Assert.True(Active("TruckLeftLight") && Active("TruckRightLight"));
		Type("wait 2.1");
		Assert.False(Active("TruckLeftLight") || Active("TruckRightLight"));
	}

	[Fact]
	public void LevelStartSetsTheClockSoundCarAndAds()
	{
		var output = Level(1);
		// Level 1's clock starts at about 70 s, and level 5's at about 50 s.
		Assert.InRange(Program.Hud.time_counter, 69.9f, 70);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Program.Hud.m_currentCar);
		Assert.True(Active("Coupe"));
		Assert.Equal(150, Program.Hud.TopSpeed);
		Assert.Same(Program.Hud.Cars[1].transform, Program.Hud.MainCamera.Target);
		// As the level starts, each kind of ad is fetched once and the banner is shown once.
		Assert.Equal(1, Count(output, "HZVideoAd fetched"));
		Assert.Equal(1, Count(output, "HZIncentivizedAd fetched"));
		Assert.Equal(1, Count(output, "HZBannerAd shown at top"));

		// SoundOn False mutes the listener when the next level starts.
		Type("set SoundOn False", "level 5");
		Assert.InRange(Program.Hud.time_counter, 49.9f, 50);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void ControlSchemesSetTheTexturesTiltAndAutoAcceleration()
	{
		// scheme: accelerate, lying brake, steer buttons, taps, steer from a tilt of 0.6
		var schemes = new[] { (false, true, false, false, 0.3f), (true, true, false, false, 0.3f), (true, false, true, false, 0f), (false, true, false, true, 0f) };
		for (int n = 0; n < 4; n++)
		{
			Level(1);
			Type("wait 1");
			// Until a scheme is picked, scaled time is held at 0.
			Assert.Equal(0, Time.timeScale);
			Type("click control" + (n + 1), "tilt 0.6", "speed 5");
			Assert.Equal(1, Time.timeScale);
			// The pref stores the scheme counted from 0, one less than the button's number.
			Assert.Equal(n, PlayerPrefs.GetInt("Contorls"));
			var hud = Program.Hud;
			// A tilt of 0.6 steers 0.3 in schemes 1 and 2 only. Schemes 1 and 4 accelerate by
			// themselves, and touching the lying brake cuts the motor in every scheme.
			Assert.Equal(schemes[n], (hud.accelerateTexture.enabled, hud.LbrakeTexture.enabled, hud.btnLeft.enabled && hud.btnRight.enabled, hud.LSteer.enabled && hud.RSteer.enabled, Car.steerInput));
			Assert.Equal(n == 0 || n == 3 ? 1 : 0, Car.motorInput);
			Type("touch lbrake", "wait 0.1");
			Assert.Equal(0, Car.motorInput);
			// Input survives level loads, so tilt and touches are reset before the next scheme's
			// level.
			Type("tilt 0", "touch");
		}
	}

	[Fact]
	public void TouchesReachTheCarAndPickTheGear()
	{
		Level(1);
		// In scheme 3, the buttons, a car moving forward with accelerate and left touched gets
		// gear 1, full motor and steer -1. Brake and right brake it and steer it right instead.
		Type("click control3", "speed 5", "touch accelerate left", "wait 0.1");
		Assert.Equal((1, 1f, 0f, -1f), (Car.gearInput, Car.motorInput, Car.brakeInput, Car.steerInput));
		Type("touch brake right", "wait 0.1");
		Assert.Equal((1, 0f, 1f, 1f), (Car.gearInput, Car.motorInput, Car.brakeInput, Car.steerInput));
		// At rest with brake held, the gear goes to reverse and the motor drives it. With nothing
		// touched, the gear returns to 0.
		Type("speed 0", "wait 0.1");
		Assert.Equal((-1, 1f, 0f), (Car.gearInput, Car.motorInput, Car.brakeInput));
		Type("touch", "wait 0.1");
		Assert.Equal((0, 0f, 0f), (Car.gearInput, Car.motorInput, Car.brakeInput));

		Level(1);
		// Scheme 4 steers by the two large pads.
		Type("click control4", "touch lsteer", "wait 0.1");
		Assert.Equal(-1, Car.steerInput);
		Type("touch rsteer", "wait 0.1");
		Assert.Equal(1, Car.steerInput);
	}

	[Fact]
	public void ReverseRequiresStopChangesGearOnlyAfterTheBrakeIsLetGo()
	{
		Level(1);
		// With reverseRequiresStop set, holding the brake through the stop keeps gear 1 and keeps
		// braking. Only a fresh brake press after letting go selects reverse.
		Program.Hud.reverseRequiresStop = true;
		Type("click control3", "wait 0.1", "touch accelerate", "wait 0.1");
		Assert.Equal(1, Car.gearInput);
		Type("speed 5", "touch brake", "wait 0.1", "speed 0", "wait 0.1");
		Assert.Equal((1, 0f, 1f), (Car.gearInput, Car.motorInput, Car.brakeInput));
		Type("touch", "wait 0.1", "touch brake", "wait 0.1");
		Assert.Equal((-1, 1f), (Car.gearInput, Car.motorInput));
	}

	[Fact]
	public void HudShowsTheCountdownAndDollars()
	{
		Level(1, 120);
		float clock = Program.Hud.time_counter;
		Type("wait 1");
		// The clock does not run before a scheme is chosen.
		Assert.Equal(clock, Program.Hud.time_counter);
		Type("click control1", "wait 5.5");
		var labels = GUI.drawn.Where(d => d.kind == "Label").Select(d => d.text);
		// About 70 s less the 5.5 s waited remain, drawn as the labels 0 0 : 0 1 : 4, then the 120
		// dollars and the dollar sign.
		Assert.Equal(new[] { "0", "0", ":", "0", "1", ":", "4", "120", "$" }, labels);
		Assert.True(Drawn("Button", "dollarpanel") && Drawn("Button", "timerpanel"));
	}

	[Fact]
	public void PauseShowsItsScreenAndOneAd()
	{
		Level(1);
		// Escape before the game starts does not pause it.
		var output = Type("key Escape");
		Assert.False(Program.Hud.Pause);
		Type("click control1");
		// Two Escapes leave the game paused, with one interstitial shown in all.
		output += Type("key Escape", "key Escape");
		Assert.Equal(1, Count(output, "HZInterstitialAd shown"));
		Assert.True(Program.Hud.Pause && Drawn("Texture", "pause"));
		Assert.Equal(0, Time.timeScale);
		float clock = Program.Hud.time_counter;
		Type("wait 1");
		Assert.Equal(clock, Program.Hud.time_counter);

		Type("click resume");
		Assert.False(Program.Hud.Pause);
		Assert.Equal(1, Time.timeScale);
		// After resuming, the next pause shows its own interstitial.
		Assert.Equal(1, Count(Type("key Escape"), "HZInterstitialAd shown"));

		var hud = Program.Hud;
		// Retry reloads the same level with a new HUD, and menu goes to level 0.
		Type("click retry");
		Assert.NotSame(hud, Program.Hud);
		Assert.Equal(1, Application.loadedLevel);
		Type("click control1", "key Escape", "click menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TimeOutFailsTheLevel()
	{
		Level(1, 200);
		// Running out level 1's 70 s clock shows the game-over screen, stops time, mutes the sound
		// and shows one video ad.
		var output = Type("click control1", "wait 70", "wait 1");
		Assert.True(Drawn("Texture", "gameover"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, Count(output, "HZVideoAd shown"));

		// The reward button adds 100 (200 to 300) through an incentivized ad. Retry restores the
		// volume and reloads level 1.
		output = Type("click reward");
		Assert.Equal(300, Dollars);
		Assert.Equal(1, Count(output, "HZIncentivizedAd shown"));
		Type("click retry");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Application.loadedLevel);

		Level(3, 200);
		// Level 3's clock has run out by 111 s, and its reward is the same 100.
		Type("click control1", "wait 111", "click reward");
		Assert.Equal(300, Dollars);
		Type("click menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ArrestFailsTheLevelTwoSecondsLater()
	{
		Level(1);
		// An arrest fails the level 2 s later: nothing is shown by 1.8 s, and the game-over screen
		// is shown by 2.1 s.
		Type("click control1", "set Arrested True", "wait 1.8");
		Assert.False(Drawn("Texture", "gameover"));
		Type("wait 0.3");
		Assert.True(Drawn("Texture", "gameover"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ClearedLevelOffersNextAtItsDollarThreshold()
	{
		Level(1);
		// A clear pays 25 at the pickup and 250 at completion. From 0 dollars that makes 275, too
		// few for next; from 225 it makes 500 and next appears.
		Assert.Equal(1, Count(ClearLevel1(), "HZVideoAd shown"));
		Assert.True(Drawn("Texture", "complete"));
		Assert.False(Drawn("Button", "next"));
		Type("click retry");
		Assert.Equal(1, Application.loadedLevel);
		// Retry resets LevelComplete.
		Assert.Equal("False", PlayerPrefs.GetString("LevelComplete"));

		Level(1, 225);
		ClearLevel1();
		Type("click next");
		Assert.Equal(2, Application.loadedLevel);

		Level(1);
		ClearLevel1();
		Type("click menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void KeysSwitchCarsAndChangeTheCar()
	{
		Level(1);
		// PageDown selects Cars[0] and moves the camera to it. The car left behind is held with
		// full brake and no motor.
		Type("click control1", "key PageDown");
		var hud = Program.Hud;
		Assert.Same(hud.Cars[0], Car);
		Assert.Equal((0f, 1f), (hud.Cars[1].motorInput, hud.Cars[1].brakeInput));
		Assert.Same(hud.Cars[0].transform, hud.MainCamera.Target);
		Type("key PageUp");
		Assert.Same(hud.Cars[1], Car);
		// From here on, keys act on Cars[0], which carries no passenger script.
		Type("key PageDown");

		Type("key E");
		Assert.Equal(6, hud.Payload.velocity.y);
		// Return stops the car and sets it at a height of 1.6.
		Type("speed 5", "key Return");
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
		Assert.Equal(1.6f, Car.transform.position.y);
		// A roll of 350 degrees is left alone. An upside-down car is set upright after 3 s,
		// keeping its heading and rising from 1.6 to 3.2.
		Car.transform.localEulerAngles = new Vector3(0, 90, 350);
		Type("wait 3.1");
		Assert.Equal(350, Car.transform.localEulerAngles.z);
		Car.transform.localEulerAngles = new Vector3(10, 90, 180);
		Type("wait 3.1");
		Assert.Equal((new Vector3(0, 90, 0), 3.2f), (Car.transform.localEulerAngles, Car.transform.position.y));
		// Shift+R bounces the car without reloading. R alone, at the end, goes to the menu.
		Type("key LeftShift+R");
		Assert.True(Car.rigidbody.velocity.y > 0);
		Assert.Equal(1, Application.loadedLevel);

		// From their defaults, these keys leave abs, tc and esp on, tractionAxle and
		// stabilizerMode at 1, and externalInput on.
		Type("key Alpha1", "key Alpha2", "key Alpha3", "key Alpha4", "key Alpha5", "key I");
		var settings = Car.GetComponent(typeof(CarSettings)) as CarSettings;
		Assert.Equal((true, true, true, 1, 1, true), (settings.abs, settings.tc, settings.esp, settings.tractionAxle, settings.stabilizerMode, settings.externalInput));
		var telemetry = hud.GetComponent(typeof(CarTelemetry)) as CarTelemetry;
		// B enables telemetry on the selected car, and Shift+B enables its curves.
		Type("key B", "key LeftShift+B");
		Assert.Equal((true, true, Car), (telemetry.Enabled, telemetry.Curves, telemetry.Target));

		Type("key R");
		Assert.Equal(0, Application.loadedLevel);
	}
}
