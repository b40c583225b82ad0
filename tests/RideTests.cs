/*
 * Checks riding in the bike game's scene 2: the chosen bike, the speed readout, steering, braking
 * and wheelies, traffic spawning, gears, highway tiles, AI car movement and scenery effects.
 * Helpers set the bike's velocity straight along z and pick out spawned traffic. Time is advanced
 * with Host.Frame or Play.Run before transforms, wheels and animations are read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests
{
	static PlayerBike_Script Bike() { return Play.Get<PlayerBike_Script>(GameControl.PlayerBike); }

	static void Speed(float v) { Play.Find(GameControl.PlayerBike).GetComponent<Rigidbody>().velocity = new Vector3(0, 0, v); }

	/// <summary>
	/// Any active object whose name ends in (Clone), apart from ragdolls, counts as traffic.
	/// </summary>
	static GameObject[] Traffic() { return Host.Objects.Where(g => g.name.EndsWith("(Clone)") && g.activeSelf && !g.name.Contains("Ragdoll")).ToArray(); }

	[Theory]
	[InlineData("HayabusaBike", "RearWheeling", 2.4f)]
	[InlineData("HayabusaBikeBlue", "RearWheeling", 2.4f)]
	[InlineData("HarleyVRodDef", null, 2.7f)]
	[InlineData("HarleyVRodRed", null, 2.2f)]
	public void TheChosenBikeRidesWithTrafficSteeringBrakeAndWheelie(string bike, string wheelie, float steer)
	{
		Play.Ride(bike);
		Assert.Equal(new[] { bike }, new[] { "HayabusaBike", "HayabusaBikeBlue", "HarleyVRodDef", "HarleyVRodRed", "GangBike" }.Where(b => Play.Find(b).activeSelf));
		Speed(120);
		Play.Run(10);
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("error"));
		Assert.Equal("120", Play.Get<TextMesh>("mph").text);
		Assert.NotEmpty(Traffic());
		// Tile positions step by 548.6: 1645.8, 2194.4 and 2743 for tiles 1 to 3, as
		// TheTilesLeapfrogInTurn also checks.
		Assert.Equal(1645.8f, Play.Find("HighwayTile1").transform.position.z, 1);

		Host.Axes["Horizontal"] = 1;
		Play.Run(0.5f);
		Assert.Equal(steer, Bike().FrontWheel.steerAngle, 3);
		Assert.InRange(Play.Find(bike).transform.eulerAngles.z, 300, 359);
		Host.Axes.Clear();
		// A tilt of -0.5 on x halves the full steering angle and reverses it: 2.4 at full axis
		// gives -1.2.
		Host.Acceleration = new Vector3(-0.5f, 0, 0);
		Host.Frame();
		Assert.Equal(-steer / 2, Bike().FrontWheel.steerAngle, 3);

		Host.TouchAt = new Vector2(500, 300);
		Host.Frame();
		Assert.Equal(200, Bike().FrontWheel.brakeTorque);
		Assert.Equal(0, Bike().RearWheel.motorTorque);

		// Tilting y to -1 starts the wheelie on the Hayabusa bikes and the rider's Stunt on the
		// red Harley; the other Harley has nothing to check.
		Host.Acceleration = new Vector3(0, -1, 0);
		Host.Frame();
		if (wheelie != null) Assert.True(Play.Get<Animation>(bike).IsPlaying(wheelie));
		if (bike == "HarleyVRodRed") Assert.True(Play.Find(bike).transform.Find("character").animation.IsPlaying("Stunt"));
	}

	[Theory]
	[InlineData(130, 600)]
	[InlineData(200, 900)]
	[InlineData(250, 100)]
	public void TrafficIsPlacedAheadAtTheSpeedBandsGap(float speed, int gap)
	{
		Play.Ride();
		Speed(speed);
		while (Traffic().Length == 0) Host.Frame();
		// The bike's z is truncated to a whole number, and the farthest car sits exactly one gap
		// ahead of it, for example 600 at speed 130.
		long bikeZ = (long)Play.Find("HayabusaBike").transform.position.z;
		Assert.Equal(bikeZ + gap, Traffic().Max(g => g.transform.position.z));
	}

	[Fact]
	public void ParkedTrafficStandsAtTheRoadsEdgesEvery500Units()
	{
		Play.Ride();
		Speed(90);
		Play.Run(60);
		GameObject[] parked = Traffic();
		Assert.NotEmpty(parked);
		Assert.All(parked, g => Assert.True(g.transform.position.x >= 267 || g.transform.position.x <= 230));
		float[] z = parked.Select(g => g.transform.position.z).OrderBy(v => v).ToArray();
		// Sorted z values are differenced pairwise: each gap is at least 500 and less than 10 past
		// a multiple of 500.
		Assert.All(z.Skip(1).Zip(z, (b, a) => b - a), d => Assert.True(d >= 500 && d % 500 < 10));
	}

	[Fact]
	public void GearsShiftUpAtHighRpmAndDownAtLowRpmAndThrottleStopsAtTheLimit()
	{
		Play.Ride();
		Speed(200);
		// One frame at 200 selects gear 3. Gear 4 is then forced, so the drop to 60 shows a
		// downshift straight to gear 1.
		Host.Frame();
		Assert.Equal(3, Bike().CurrentGear);
		Assert.Equal(2, Play.Get<AudioSource>("HayabusaBike").pitch);
		Bike().CurrentGear = 4;
		Speed(60);
		Host.Frame();
		Assert.Equal(1, Bike().CurrentGear);
		Assert.True(Bike().RearWheel.motorTorque > 0);
		Speed(120);
		Play.Run(0.5f);
		Assert.True(Bike().RearWheel.motorTorque < 0.001f);
	}

	[Fact]
	public void TheTilesLeapfrogInTurn()
	{
		Play.Ride();
		Speed(240);
		float[] expected = { 1645.8f, 2194.4f, 2743f };
		foreach (int tile in new[] { 1, 2, 3 })
		{
			while (GameControl.ActiveTrack != "HighwayTile" + tile) Host.Frame();
			Assert.Equal(expected[tile - 1], Play.Find("HighwayTile" + tile).transform.position.z, 1);
		}
	}

	[Fact]
	public void TrafficDrivesForwardAndDriftsParkedStays()
	{
		Play.Ride();
		// Three copies of Car start at x 250 with different directions, and a Truck starts with
		// the normal one, so after a second their sideways drift and forward motion can be
		// compared.
		var cars = new[] { CarDirection.Right, CarDirection.Left, CarDirection.Static }.Select(d =>
		{
			var car = (GameObject)Object.Instantiate(Play.Find("Car"), new Vector3(250, 0, 0), Quaternion.identity);
			car.GetComponent<AccordAIScript>().setPosition(d);
			return car;
		}).ToArray();
		var truck = (GameObject)Object.Instantiate(Play.Find("Truck"), new Vector3(250, 0, 0), Quaternion.identity);
		truck.GetComponent<TruckAIScript>().setPosition(CarDirection.Normal);
		Play.Run(1);
		Assert.True(cars[0].transform.position.x > 250 && cars[1].transform.position.x < 250);
		Assert.Equal(new Vector3(250, 0, 0).ToString(), cars[2].transform.position.ToString());
		Assert.True(cars[0].transform.position.z > truck.transform.position.z && truck.transform.position.z > 0);
	}

	[Fact]
	public void SceneryEffectsRun()
	{
		Play.Ride();
		Speed(30);
		Play.Run(1);
		Assert.True(Play.Get<Renderer>("Road").materials[0].GetTextureOffset("_MainTex").y > 0.4f);
		Assert.True(Play.Get<Renderer>("Flash").material.GetFloat("_AllPower") < 0);
		Assert.InRange(Play.Find("Tree").transform.localScale.x, 1, 2);
		Assert.InRange(Play.Get<Animation>("Spectators")["idle"].speed, 0.7f, 1.5f);
		Assert.True(Play.Get<Animation>("Spectators").IsPlaying("cheer") || Play.Get<Animation>("Spectators").IsPlaying("wave"));
		Assert.InRange(Play.Find("Boost").transform.eulerAngles.x, 85, 95);
		Transform tyre = Play.Find("HayabusaBike").transform.Find("hayabusa_frontwheel/hayabusa_backwheel/tyre_b");
		Assert.True(tyre.animation.IsPlaying("tyreSpin"));
		Assert.NotEqual(0, tyre.eulerAngles.x);
		// Flash is gone 5.1 seconds into the ride; the menu scene's display bike then turns to
		// 30.5 degrees within a second.
		Play.Run(4.1f);
		Assert.Null(Play.Find("Flash"));

		Play.Start("bike", 1);
		Play.Run(1);
		Assert.Equal(30.5f, Play.Find("BikeOnDisplay").transform.eulerAngles.y, 1);
	}
}
