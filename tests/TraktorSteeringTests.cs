/*
 * Drives the Farm host with typed commands and checks the scene it built, mostly through Farm's
 * Driving, HiddenParked and Playing lists and the component's public fields. Taps go through real
 * ray casts onto the grid of tap targets, held buttons last a given count of sixtieth-second
 * frames, and sounds end one second after they start. The tests therefore wait out a sound before
 * checking what plays next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-ins keep input, time and the scene in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TraktorSteeringTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts in a freshly loaded scene
	/// with no button held.
	/// </summary>
	readonly Farm farm = new Farm(1920, 1080);

	/// <summary>
	/// Single throws unless exactly one target has that name. Its centre is also its screen point,
	/// because the camera's ray keeps x and y. The Camera target is index 10 in the grid, so it is
	/// tapped at x 300, y 200.
	/// </summary>
	void Tap(string target)
	{
		Vector3 centre = farm.Targets.Single(t => t.name == target).transform.position;
		Assert.True(farm.Run("tap " + centre.x + " " + centre.y));
	}

	static void AssertRotation(Quaternion expected, GameObject obj)
	{
		Quaternion actual = obj.transform.rotation;
		Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w }, (a, b) => Math.Abs(a - b) < 1e-4f);
	}

	/// <summary>
	/// Button heights for three screen sizes. The two smaller screens expect the same heights.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, 157.7f, 187.5f, -170.9f)]
	[InlineData(1024, 768, 180f, 211f, -196.07f)]
	[InlineData(1610, 1000, 180f, 211f, -196.07f)]
	public void ButtonsFitTheScreen(int width, int height, float sun, float home, float flower)
	{
		TraktorSteering steering = new Farm(width, height).Steering;
		Assert.Equal(new[] { sun, home, flower }, new[] { steering.ButtonSun.transform.localPosition.y, steering.ButtonHome.transform.localPosition.y, steering.ButtonFlower.transform.localPosition.y });
	}

	[Theory]
	[InlineData("hold Button3")]
	[InlineData("back")]
	public void LeavingShowsTheAdThenTheStartScene(string command)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		// Output is restored in finally, so a throwing Run cannot leave later tests writing into
		// the captured buffer.
		try {
			farm.Run(command);
		} finally {
			Console.SetOut(console);
		}
		// Only the last two lines are checked: the ad is shown, then destroyed, right before the
		// scene changes.
		Assert.EndsWith("Interstitial ad shown: YOUR_INTERSTITIAL_AD_UNIT_ID" + Environment.NewLine + "Interstitial ad destroyed: YOUR_INTERSTITIAL_AD_UNIT_ID" + Environment.NewLine, output.ToString());
		Assert.Equal("StartScene", SceneManager.GetActiveScene().name);
	}

	void Drive(string button, float x, GameObject wheel, float yaw)
	{
		// At one 60th of a second a frame, 60 frames is one second. The button stays held until
		// the next command, so the checks below see the vehicle still moving.
		farm.Run("hold " + button + " 60");
		Assert.Equal(x, farm.Steering.transform.position.x, 0.01f);
		AssertRotation(Quaternion.Euler(-100, 0, 0), wheel);
		AssertRotation(Quaternion.Euler(-100, 0, 0), farm.Steering.Maehwerk5);
		Assert.Equal(8, farm.Playing().Count(name => name.EndsWith("Particles")));
		Assert.Equal(new[] { 0.5f, 0.25f }, new[] { farm.Steering.Motor1.pitch, farm.Steering.Motor1.volume });
		AssertRotation(Quaternion.Euler(0, yaw, 0), farm.Steering.Jeep2);
	}

	[Fact]
	public void DriveLeft()
	{
		Drive("Button2", -10, farm.Steering.BackWheelLeft4, 90);
	}

	[Fact]
	public void DriveRight()
	{
		Drive("Button1", 10, farm.Steering.BackWheelRight4, -90);
	}

	[Fact]
	public void SunAndFlowerButtonsCycleTheVehicles()
	{
		farm.Run("hold Button0");
		Assert.Equal(new[] { "Tractor1" }, farm.Driving());
		Assert.True(farm.Steering.ButtonSun.GetComponent<Animation>().IsPlaying("Button0"));
		farm.Run("hold Button4");
		Assert.Equal(new[] { "Tractor2" }, farm.Driving());
		Assert.Equal(new[] { "TractorStanding3", "TractorStanding3_1", "TractorStanding3_1_1", "TractorStanding3_1_2" }, farm.HiddenParked());
		Assert.True(farm.Steering.ButtonFlower.GetComponent<Animation>().IsPlaying("FlowerAnim"));
		Assert.Equal(new[] { "Sun1", "Flower1" }, farm.Playing());
		// From Tractor2, five presses step through Tractor3, Harvester1, Harvester2 and Jeep1 to
		// Jeep2. The next sun press then wraps round to Tractor.
		for (int i = 0; i < 5; i++) {
			farm.Run("hold Button4");
		}
		Assert.Equal(new[] { "Jeep2" }, farm.Driving());
		farm.Run("hold Button0");
		Assert.Equal(new[] { "Tractor" }, farm.Driving());
		Assert.Equal(new[] { "TractorStanding1", "TractorStanding1_1" }, farm.HiddenParked());
	}

	[Fact]
	public void TappingAParkedVehicleDrivesIt()
	{
		Tap("Vehicle_Haybaler_01");
		Assert.Equal(new[] { "Tractor2" }, farm.Driving());
		Tap("Vehicle_Tractor_01");
		Assert.Equal(new[] { "Tractor" }, farm.Driving());
		Tap("Vehicle_Tractor_Classic_03");
		Assert.Equal(new[] { "Tractor2" }, farm.Driving());
	}

	[Fact]
	public void TappingTheCameraSoundsTheHornOrDigs()
	{
		Tap("Camera");
		Assert.Equal(new[] { "Horn1" }, farm.Playing());
		Tap("Vehicle_Tractor_Digger_02");
		// A sound lasts 60 frames, so the horn has ended before the camera is tapped again.
		farm.Run("wait 60");
		Tap("Camera");
		Assert.Equal(new[] { "Hydraulic" }, farm.Playing());
		Assert.True(farm.Steering.Tractor1.GetComponent<Animation>().IsPlaying("DiggerDig"));
	}

	[Fact]
	public void TappingAnAnimalPlaysOneCall()
	{
		Tap("SA_Animals_Goat_White");
		Assert.StartsWith("Goat", Assert.Single(farm.Playing()));
	}

	[Theory]
	[InlineData("SA_Animal_Pig", "Pig")]
	[InlineData("SA_Animals_Duck_White", "Duck")]
	[InlineData("SA_Animals_Sheep_White", "Sheep")]
	public void RepeatedTapsReachAllFourCalls(string animal, string species)
	{
		HashSet<string> heard = new HashSet<string>();
		for (int i = 0; i < 100; i++) {
			Tap(animal);
			heard.UnionWith(farm.Playing());
			// The waits let each call end, so the next tap can start a new call drawn at random.
			farm.Run("wait 60");
		}
		Assert.Equal(new[] { species + "1", species + "2", species + "3", species + "4" }, heard.OrderBy(name => name));
	}

	[Fact]
	public void LiftingAFingerStopsTheExhaustsAndIdlesTheMotor()
	{
		farm.Run("hold Button2 10");
		// The wait's frame releases Button2 and lifts the finger.
		farm.Run("wait 1");
		Assert.Empty(farm.Playing());
		Assert.Equal(new[] { 0.22f, 0.1f }, new[] { farm.Steering.Motor1.pitch, farm.Steering.Motor1.volume });
	}

	[Fact]
	public void LandPiecesLeapfrog()
	{
		// Land1 is moved off its y and z, so the check below also shows that a hit puts it back at
		// 0 on both.
		farm.Steering.Land1.transform.position = new Vector3(0, 5, 5);
		farm.Run("hit right2");
		Assert.Equal(new[] { 2000f, 0f, 0f }, new[] { farm.Steering.Land1.transform.position.x, farm.Steering.Land1.transform.position.y, farm.Steering.Land1.transform.position.z });
		farm.Run("hit right");
		Assert.Equal(3000f, farm.Steering.Land2.transform.position.x);
		farm.Run("hit left");
		Assert.Equal(1000f, farm.Steering.Land2.transform.position.x);
		farm.Run("hit left2");
		Assert.Equal(0f, farm.Steering.Land1.transform.position.x);
	}

	[Fact]
	public void TappingEmptyGroundChangesNothing()
	{
		Tap("Vehicle_Harvester_01");
		farm.Run("wait 60");
		// The nearest box spans 60 to 140 on both axes, so a ray at 0, 0 hits nothing.
		farm.Run("tap 0 0");
		Assert.Equal(new[] { "Harvester2" }, farm.Driving());
		Assert.Empty(farm.Playing());
	}

	[Theory]
	[InlineData(null, "Camera")]
	[InlineData("Vehicle_Tractor_Digger_02", "Camera")]
	[InlineData(null, "SA_Animals_Cow_Brown")]
	public void NoNewSoundStartsUntilTheLastHasEnded(string vehicle, string target)
	{
		if (vehicle != null) {
			Tap(vehicle);
		}
		// The calls are drawn at random, so the taps during a call are many, and so are the rounds.
		for (int round = 0; round < 10; round++) {
			Tap(target);
			Assert.Single(farm.Playing());
			for (int i = 0; i < 25; i++) {
				Tap(target);
				Assert.Single(farm.Playing());
			}
			// The round's 26 taps take 52 frames and this wait 10 more, 62 in all, just past the
			// 60 frames a sound lasts.
			farm.Run("wait 10");
			Assert.Empty(farm.Playing());
		}
	}
}
