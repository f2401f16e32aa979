/*
 * Runs the game's scripts through Host's scene building and per-frame calls, one test per job.
 * Each test loads a scene with Host.Load, feeds it input lines through Host.Frame and checks the
 * fields the scripts set, the level name Application holds and the values in PlayerPrefs. The
 * UnityEngine statics outlive each test, so the constructor resets the saved values and the screen
 * size before every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through the scripts as the host example builds and calls them, on a 1280x720 screen.
public class JobTests
{
	public JobTests()
	{
		// PlayerPrefs is static, so level unlocks set by an earlier test would otherwise still
		// count here.
		PlayerPrefs.DeleteAll();
		Screen.width = 1280;
		Screen.height = 720;
	}

	static T Scene<T>(string name) where T : MonoBehaviour
	{
		Host.Load(name);
		// First throws if the scene holds no script of type T.
		return Host.scripts.OfType<T>().First();
	}

	[Fact]
	public void MenuOpensTheStoreAndLoadsLevelSelect()
	{
		Scene<Manu_Script>("manu");
		// GUI.Button flips the touch row against the 720 screen height, so this touch tests GUI
		// row 540 (720 - 180).
		Assert.Equal("manu", Host.Frame("touch 1120 180"));
		Assert.StartsWith("manu opened market://details?id=", Host.Frame("touch 800 180"));
		Assert.Equal("GUISkin2", GUI.skin.name);
		// GUI row 360 (720 - 360); the asserted result is the level select scene.
		Host.Frame("touch 960 360");
		Assert.Equal("levels_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectShowsLocksAndLoadsLevelOne()
	{
		PlayerPrefs.SetInt("level3", 1);
		LevelsScripts levels = Scene<LevelsScripts>("levels_Scene");
		Assert.Equal("locking", levels.level2.texture.name);
		Assert.Equal("level3texture", levels.level3.texture.name);
		Assert.False(levels.loading.activeSelf);
		// Level 1's icon covers x 50 to 250 and y 400 to 600, so (150, 500) hits it.
		Host.Frame("touch 150 500");
		Assert.True(levels.loading.activeSelf);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LockedLevelDoesNotLoadAndUnlockedOneDoes()
	{
		PlayerPrefs.SetInt("level7", 1);
		PlayerPrefs.SetInt("level8", 2);
		LevelsScripts levels = Scene<LevelsScripts>("levels_Scene");
		Assert.Equal("locking", levels.level8.texture.name);
		// (400, 500) lands on level 2's icon, which is locked; (650, 200) lands on level 8's: i =
		// 8 gives x 50 + 2 * 250 = 550 to 750, y 100 to 300.
		Host.Frame("touch 400 500");
		Host.Frame("touch 650 200");
		Assert.Equal("levels_Scene", Application.loadedLevelName);
		Assert.False(levels.loading.activeSelf);
		// Level 7: i = 7 gives x 300 to 500 on the lower row.
		Host.Frame("touch 400 200");
		Assert.Equal("Level7", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsDriveTheCarAndALiftedFingerReleasesThem()
	{
		CarController car = Scene<CarController>("Level1");
		Assert.Equal(new Vector3(0, -0.75f, 0.25f), car.rigidbody.centerOfMass);
		Host.Frame("rpm 500");
		// Touch rows are not flipped for GUITexture.HitTest, so (1180, 100) falls inside the gas
		// button at x 1080 to 1280.
		Host.Frame("touch 1180 100");
		Assert.Equal("Speed 100", car.speedtext.text);
		Assert.Equal(57.5f, car.FrontRightWheel.motorTorque);
		Assert.Equal(200f, car.BackRightWheel.brakeTorque);
		Assert.Equal(2000f / 3000 + 1, car.audio.pitch, 4);
		Assert.Equal("gasHeld", car.gasButton.texture.name);
		Assert.True(car.audio.isPlaying);
		Assert.Equal("race", car.audio.clip.name);
		// Still held a second later, the sound plays on instead of starting over.
		car.audio.time = 1;
		Host.Frame("touch 1180 100");
		Assert.Equal(1f, car.audio.time);
		// x 300 hits the right turn button (200 to 400); x 100 hits the left turn button.
		Host.Frame("touch 300 100");
		Assert.Equal(new float[] { 4, 4 }, new float[] { car.FrontLeftWheel.steerAngle, car.FrontRightWheel.steerAngle });
		Host.Frame("touch 100 100");
		Assert.Equal(-4f, car.FrontLeftWheel.steerAngle);
		Host.Frame("touch 980 100");
		Assert.Equal(180f, car.BackLeftWheel.brakeTorque);
		Assert.Equal("brakeHeld", car.brakeButton.texture.name);
		// y 300 falls inside the reverse button at y 200 to 400, above the brake button.
		Host.Frame("touch 980 300");
		Assert.Equal(-57.5f, car.FrontLeftWheel.motorTorque);
		Host.Frame("release");
		Assert.Equal(0f, car.FrontLeftWheel.motorTorque);
		Assert.Equal(0f, car.FrontRightWheel.steerAngle);
		Assert.Equal(30f, car.BackLeftWheel.brakeTorque);
		Assert.Equal("gas", car.gasButton.texture.name);
		Assert.Equal("brake", car.brakeButton.texture.name);
		Assert.False(car.audio.isPlaying);
	}

	[Theory]
	[InlineData(0, 1000, 1)]
	[InlineData(1, 300, 0)]
	[InlineData(1, 100, 1)]
	public void ShiftGearsUpDownOrKeepsTheGearWhenNoneFits(int gear, float rpm, int expected)
	{
		CarController car = Scene<CarController>("Level1");
		car.CurrentGear = gear;
		Host.Frame("rpm " + rpm);
		Assert.Equal(expected, car.CurrentGear);
	}

	[Fact]
	public void SpeedIsKeptToZeroThrough180AndPitchToTwo()
	{
		CarController car = Scene<CarController>("Level1");
		Host.Frame("rpm 1000");
		Assert.Equal("Speed 180", car.speedtext.text);
		Assert.Equal(2f, car.audio.pitch);
		Host.Frame("rpm -100");
		Assert.Equal("Speed 0", car.speedtext.text);
	}

	[Fact]
	public void HittingTheTerrainReloadsTheLevel()
	{
		CarController car = Scene<CarController>("Level4");
		Host.Frame("hit Rock");
		// Host rebuilds a scene only when isLoadingLevel is set, so the same car instance means
		// the rock did not reload.
		Assert.Same(car, Host.scripts[0]);
		Host.Frame("hit Terrain");
		Assert.Equal("Level4", Application.loadedLevelName);
		Assert.NotSame(car, Host.scripts[0]);
	}

	[Fact]
	public void FinishUnlocksAndLoadsTheNextLevelExceptAfterLevelTen()
	{
		// Each pass loads level n afresh, even though the previous pass's frame has already loaded
		// it.
		for (int n = 1; n < 10; n++)
		{
			Scene<CarController>("Level" + n);
			Host.Frame("enter Finish_1");
			Assert.Equal(1, PlayerPrefs.GetInt("level" + (n + 1)));
			Assert.Equal("Level" + (n + 1), Application.loadedLevelName);
		}
		// After the loop the loaded scene is Level10, the one the last pass's frame built.
		CarController car = Host.scripts.OfType<CarController>().First();
		Host.Frame("enter Finish_1");
		Assert.Same(car, Host.scripts[0]);
		// The name has a capital B, so no gameEnd in Host.objects matches it; only the car's
		// trigger sees it.
		Host.Frame("enter Finish_Break");
		Assert.Equal(50f, car.BackLeftWheel.brakeTorque);
	}

	[Fact]
	public void OnlyTheJeepOnFinishOneReturnsToTheMenu()
	{
		Scene<CarController>("Level3");
		Host.Frame("hit Finish_break");
		Assert.Equal("Level3", Application.loadedLevelName);
		// Called directly on a new gameEnd, outside any frame, with a body that is not the jeep.
		new gameEnd { current = new GameObject { name = "Finish_1" } }.OnCollisionEnter(new Collision { transform = new Transform { name = "Rock" } });
		Assert.False(Application.isLoadingLevel);
		Host.Frame("hit Finish_1");
		Assert.Equal("manu", Application.loadedLevelName);
	}

	[Fact]
	public void ExamplePlaysThroughToLevelTwoUnlocked()
	{
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetIn(new StringReader("touch 960 360\ntouch 150 500\nenter Finish_1\nhit Finish_1\ntouch 960 360\n"));
		Console.SetOut(written);
		try
		{
			Host.Main();
		}
		finally
		{
			// Restoring Console.Out in finally keeps a failing run from capturing later output.
			Console.SetOut(console);
		}
		string[] lines = written.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.StartsWith("Level2 ", lines[3]);
		Assert.StartsWith("levels_Scene level1=level1texture level2=level2texture level3=locking", lines.Last());
	}
}
