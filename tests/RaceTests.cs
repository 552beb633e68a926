/*
 * Check the race scene, share, and its helpers: screen-scaled placements, start lights and gear
 * buttons, the player car's driving, collisions, refuelling and finish, traffic lanes, roadside
 * scenery and the mesh splitter. Race launches with the given prefs and loads share, so waits
 * count from that load. Tests that want a given speed set the static CubeBehaviour.sped after it.
 * Placements are compared as Rect and Vector2 ToString text at the 800 by 480 screen.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static string Inset(string name) => Play.Get<GUITexture>(name).pixelInset.ToString();
	static string Offset(string name) => Play.Get<GUIText>(name).pixelOffset.ToString();
	static CubeBehaviour Car => Play.Get<CubeBehaviour>("Ferrari");
	static Gears Gears => Play.Get<Gears>("Gars");

	static void Race(params string[] prefs)
	{
		Play.Launch(prefs);
		Play.Do("load share");
	}

	[Fact]
	public void GaugesAndTextsFollowTheScreenSize()
	{
		Play.Launch();
		// The status bar sits at 93% of the 480 height and is 8% tall, giving 446.4 and 38.4.
		Assert.Equal("(0, 446.4, 800, 38.4)", Inset("status"));
		Play.Do("load menu");
		Assert.Equal("(0, 0, 800, 480)", Inset("menu"));
		Play.Do("load map");
		Assert.Equal(("(0, 0, 800, 480)", "(188, 336, 424, 80)"), (Inset("background"), Inset("Title")));
		Play.Do("load gogu");
		Assert.Equal(new[] { "(320, 134.4)", "(360, 273.6)", "(360, 336)" }, new[] { "scorul", "rating", "best" }.Select(Offset));
		Play.Do("load share");
		Assert.Equal(new[] { "(280, -24, 240, 240)", "(160, -96, 240, 240)", "(400, -96, 240, 240)", "(40, -72, 160, 240)" },
			new[] { "rpmdial", "leftdial", "rightdial", "shiftdial" }.Select(Inset));
		Assert.Equal(new[] { "(40, 336, 133, 133)", "(640, 336, 133, 133)", "(-10000, -10000, 0, 0)" },
			new[] { "rpmgauge", "kmgauge", "colourgauge" }.Select(Inset));
		Assert.Equal("(106, 372.94)", Offset("Textul"));
	}

	[Fact]
	public void CarWaitsForGreenDrivesSteersAndFinishes()
	{
		Race("car\tstring\tNexion");
		Assert.True(Play.Get<Renderer>("Nexion").enabled);
		Assert.False(Play.Get<Renderer>("Sewrool").enabled);
		// The car is still at x 0 after 2.9 seconds and has moved by 3.9. It keeps z equal to x
		// plus 1 while it drives.
		Play.Do("wait 2.9");
		Assert.Equal(0, Play.At("Ferrari").x);
		Play.Do("wait 1");
		Vector3 at = Play.At("Ferrari");
		Assert.True(at.x > 0);
		Assert.Equal(at.x + 1, at.z, 3);
		float turn = Car.transform.rotation.y;
		// A tilt of 0.5 turns it further. Ten seconds later it still moves on along z, and its
		// rotation y stays under 0.61.
		Play.Do("tilt 0.5", "wait 0.5");
		Assert.True(Car.transform.rotation.y > turn);
		Play.Do("wait 10");
		float z = Play.At("Ferrari").z;
		Play.Do("wait 0.5");
		Assert.True(Play.At("Ferrari").z > z && Car.transform.rotation.y < 0.61f);
		string time = Play.Get<GUIText>("timp").text;
		// The finish runs under a comma-decimal culture. The saved scor must still equal the shown
		// time parsed under the invariant culture, and the same text names the timee object left
		// for the results scene.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // a device whose decimal separator is a comma
		Play.Do("send Ferrari OnTriggerEnter finish", "wait 0.02");
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(float.Parse(time), PlayerPrefs.GetFloat("scor"));
		Assert.Equal(time, GameObject.FindGameObjectWithTag("timee").name);
	}

	[Fact]
	public void PassingTheThiefBustsItOnceAndStopsTheShifting()
	{
		Race();
		// The thief is placed so that the car has passed it by 3.5 seconds. The busted marker then
		// stays at (10, 0, 11) though the car moves on, the shift button is gone, and traffic
		// drops to y −20.
		GameObject.Find("thief").transform.position = new Vector3(-10, 0, -9);
		Play.Do("wait 3.5");
		Assert.True(Car.prins);
		Assert.Equal("(80, 96, 640, 240)", Inset("busted"));
		Assert.Equal(new Vector3(10, 0, 11), Play.At("transparetn"));
		Car.transform.position = new Vector3(5, 0, 6);
		Play.Do("wait 0.1");
		Assert.Equal(new Vector3(10, 0, 11), Play.At("transparetn"));
		Assert.False(Play.Drawn("shiftUp"));
		Assert.All(new[] { "bus", "tractor", "jeep", "nissan" }, v => Assert.Equal(-20, Play.At(v).y));
	}

	[Fact]
	public void HitsFromTheLeftBoostAndFromTheRightReset()
	{
		Race();
		CubeBehaviour.sped = 5;
		// A cone at the car's left raises sped from 5 to 5.5, a bus hit sets it back to 1, and
		// each hit plays sound1.
		GameObject.Find("cone").transform.position = new Vector3(-10, 0, -9);
		Play.Do("send Ferrari OnTriggerEnter cone");
		Assert.Equal(5.5f, CubeBehaviour.sped);
		Play.Do("send Ferrari OnTriggerEnter bus");
		Assert.Equal(1, CubeBehaviour.sped);
		Assert.Equal(new[] { "sound1", "sound1" }, Play.Get<AudioSource>("Ferrari").played);
	}

	[Fact]
	public void RefuelStepsItsFramesAndResumes()
	{
		Race();
		// One call at 0.075 adds 0.006, giving 0.081, and shows frame 1. At 0.115 the call ends
		// refuelling: refueled is set, w is 1, timeScale returns to 1, the counter is zeroed and
		// the overlay is hidden.
		Car.refuelTime = 0.075f;
		Car.Refuel();
		Assert.Equal((0.081f, true, "refuelFrame1"), (Car.refuelTime, Play.Get<GUITexture>("refueling").enabled, Play.Get<GUITexture>("refueling").texture.name));
		Car.refuelTime = 0.115f;
		Time.timeScale = 0;
		Car.Refuel();
		Assert.Equal((true, 1, 1f, 0f, false), (Car.refueled, Car.w, Time.timeScale, Car.refuelTime, Play.Get<GUITexture>("refueling").enabled));
	}

	[Fact]
	public void TimerReadsMinutesDotSeconds()
	{
		Race();
		// Minutes dot whole seconds after rounding: 75.4 gives 1.15, 65 pads to 1.05, and 59.6
		// rounds up to 60 and reads 1.00.
		foreach (var (timer, text) in new[] { (75.4f, "1.15"), (65f, "1.05"), (59.6f, "1.00"), (0f, "0.00"), (130f, "2.10") })
		{
			Car.timer = timer;
			Play.Do("wait 0.02");
			Assert.Equal(text, Play.Get<GUIText>("timp").text);
		}
	}

	[Fact]
	public void StartLightsThenGearButtons()
	{
		Race();
		// Four lamps are drawn per colour: red by 1 second, yellow by 2.5, green by 3.3. Gars
		// plays two sound1 and a sound2, and the gear text goes from N to 1.
		Play.Do("wait 1");
		Assert.Equal(4, Engine.Draws.Count(d => d.label == "red"));
		Assert.Equal("N", Play.Get<GUIText>("Textul").text);
		Play.Do("wait 1.5");
		Assert.Equal(4, Engine.Draws.Count(d => d.label == "yellow"));
		Play.Do("wait 0.8");
		Assert.Equal(4, Engine.Draws.Count(d => d.label == "green"));
		Assert.Equal(new[] { "sound1", "sound1", "sound2" }, Play.Get<AudioSource>("Gars").played);
		Assert.Equal("1", Play.Get<GUIText>("Textul").text);
		Play.Do("wait 0.3", "tap shiftUp");
		Assert.False(Play.Drawn("green"));
		Assert.Equal(("2", 2), (Play.Get<GUIText>("Textul").text, CubeBehaviour.gear));
		Play.Do("tap shiftDown");
		Assert.Equal(1, Gears.gear);
		Assert.Equal(new[] { "gas", "gas" }, Play.Get<Animation>("masina").played);
	}

	[Fact]
	public void GearsStayBetweenOneAndSeven()
	{
		Race();
		// Shifting down from 1 and the eighth shift up change nothing. Going from 1 to 7 is six
		// changes, matching six gas plays, so a blocked shift plays no animation.
		Play.Do("wait 3.5", "tap shiftDown");
		Assert.Equal(1, Gears.gear);
		for (int i = 0; i < 8; i++) Play.Do("tap shiftUp");
		Assert.Equal(7, Gears.gear);
		Assert.Equal(6, Play.Get<Animation>("masina").played.Count);
	}

	[Fact]
	public void NeedleHintsNothingWhileNeutralThenShiftUp()
	{
		Race();
		// Before green the needle gives no hint even at sped 8; in first gear, 8 asks for a shift
		// up.
		CubeBehaviour.sped = 8;
		Play.Do("wait 1");
		Assert.Equal("", Play.Get<Rpm>("Rpm").msg);
		Play.Do("wait 3");
		Assert.True(Play.Drawn("SHIFT UP"));
	}

	[Fact]
	public void NeedleHintBandsByRevs()
	{
		Race();
		Play.Do("wait 3.5");
		foreach (var (speed, hint) in new[] { (1f, "SHIFT DOWN"), (5f, ""), (8f, "SHIFT UP") })
		{
			CubeBehaviour.sped = speed;
			Play.Do("wait 0.02");
			Assert.Equal(hint, Play.Get<Rpm>("Rpm").msg);
		}
		// In gear 7, after six shifts up, sped 8 asks for a shift down. The needle angle is −135 +
		// (sped + 0.1) / 7.1 × 30, so sped 8 gives about −100.8.
		for (int i = 0; i < 6; i++) Play.Do("tap shiftUp");
		Play.Do("wait 0.02");
		Assert.Equal("SHIFT DOWN", Play.Get<Rpm>("Rpm").msg);
		Assert.Equal(-135 + (CubeBehaviour.sped + 0.1f) / 7.1f * 30, Engine.Draws.First(d => d.label == "icon2").angle, 0);
	}

	[Fact]
	public void TrafficMovesAfterGreenJumpsAheadAndSwerves()
	{
		Race();
		Vector3 start = Play.At("bus");
		Play.Do("wait 2");
		// Traffic holds still until green. After it the bus moves 0.17 per 0.02-second frame along
		// a 45-degree line, 0.1202 on x.
		Assert.Equal(start, Play.At("bus"));
		Play.Do("wait 2");
		Vector3 before = Play.At("bus");
		Play.Do("wait 0.02");
		Assert.Equal(0.17f * 0.7071f, Play.At("bus").x - before.x, 3);
		// A bus 6 behind the car jumps to 94 ahead of it, at z 100.
		GameObject.Find("bus").transform.position = new Vector3(Play.At("Ferrari").x - 6, 0, 0);
		Play.Do("wait 0.02");
		Assert.Equal(Play.At("Ferrari").x + 94, Play.At("bus").x, 0);
		Assert.Equal(100, Play.At("bus").z, 0);
		float x = Play.At("bus").x;
		// Cone and car triggers leave the bus where it is. A thief 50 ahead shifts it by −1 on x,
		// and a second thief trigger shifts it back.
		Play.Do("send bus OnTriggerEnter cone", "send bus OnTriggerEnter Ferrari");
		Assert.Equal(x, Play.At("bus").x);
		GameObject.Find("thief").transform.position = new Vector3(x + 50, 0, 0);
		Play.Do("send bus OnTriggerEnter thief");
		Assert.Equal(x - 1, Play.At("bus").x);
		Play.Do("send bus OnTriggerEnter thief");
		Assert.Equal(x, Play.At("bus").x);
	}

	[Fact]
	public void EachLaneWrapsToItsStart()
	{
		Race();
		var starts = new[] { ("bus", 63.07641f, 62.86953f), ("tractor", 62.69564f, 63.41943f), ("jeep", 62.21691f, 63.97005f), ("nissan", 66.85368f, 69.6034f) };
		foreach (var (vehicle, _, _) in starts) GameObject.Find(vehicle).transform.position = new Vector3(1995, 0, 1995);
		Play.Do("wait 0.02");
		Assert.All(starts, s => Assert.Equal(new Vector3(s.Item2, 0, s.Item3), Play.At(s.Item1)));
	}

	[Fact]
	public void RoadsideLightsLeapAheadAndSceneryRecycles()
	{
		Race();
		Light[] group = GameObject.FindGameObjectsWithTag("lumini1").Select(o => o.GetComponent<Light>()).ToArray();
		Assert.All(group, l => Assert.True(l.color.r < 1 && l.color.a == 1));
		Color before = group[0].color;
		// With the car at (20, 0, 21), lights1 leaps to (37, 0, 38) and its tagged lights follow
		// it with a new colour. At (250, 0, 251) both scenery parts are moved ahead.
		Car.transform.position = new Vector3(20, 0, 21);
		Play.Do("wait 0.02");
		Assert.Equal((new Vector3(37, 0, 38), new Vector3(23, 0, 24)), (Play.At("lights1"), Play.At("lights2")));
		Assert.All(group, l => Assert.Equal(Play.At("lights1"), l.transform.position));
		Assert.NotEqual(before, group[0].color);
		Car.transform.position = new Vector3(250, 0, 251);
		Play.Do("wait 0.02");
		Assert.Equal((new Vector3(357, 0, 361.15748f), new Vector3(180, 0, 189)), (Play.At("part1l"), Play.At("part2l")));
	}

	[Fact]
	public void DistanceToTheThiefIsDrawnAndTheArrowKeepsPlaying()
	{
		Race();
		Play.Do("wait 2.5");
		int dist = Mathf.RoundToInt(Vector3.Distance(Play.At("Ferrari"), Play.At("thief")));
		Assert.Equal(dist, Play.Get<distance>("distance").dist);
		Assert.Equal(2, Engine.Draws.Count(d => d.label == "" + dist));
		Assert.Equal(3, Play.Get<Animation>("sageata").played.Count);
	}

	[Fact]
	public void PoliceLightsAlternateAndTheBlinkerBlinks()
	{
		Race();
		Light blue = Play.Get<Light>("albastru"), red = Play.Get<Light>("rosu");
		Assert.Equal(Color.yellow, Play.Get<Renderer>("text").material.color);
		Play.Do("wait 0.3");
		Assert.False(Play.Get<Renderer>("blink").enabled);
		Play.Do("wait 0.5");
		Assert.True(Play.Get<Renderer>("blink").enabled);
		float top = 0;
		for (int i = 0; i < 30; i++)
		{
			Play.Do("wait 0.02");
			Assert.Equal(1, blue.intensity + red.intensity, 4);
			top = System.Math.Max(top, blue.intensity);
		}
		Assert.True(top >= 1 && blue.intensity < 1);
	}

	[Fact]
	public void MeshesSplitAt21666TrianglesAndAreReused()
	{
		Mesh[] meshes = Triangles.GetMeshes(200, 200);
		// 40000 triangles are split into meshes of at most 21666, three vertices each: 21666 and
		// 18334. A grid of the same count, 100 by 400, returns the same array.
		Assert.Equal(new[] { 21666 * 3, (40000 - 21666) * 3 }, meshes.Select(m => m.vertices.Length));
		Assert.Same(meshes, Triangles.GetMeshes(100, 400));
		Assert.Equal(new Vector3(-1, -1, 1), meshes[0].vertices[0]);
		// Triangle 21799 is index 133 of the second mesh. On the 200-wide grid it is row 108,
		// column 199, so x is −1 + 2·199/200 = 0.99 and y is −1 + 2·108/200 = 0.08.
		Assert.Equal(new Vector3(0.99f, -1 + 2 * 108 / 200f, 1), meshes[1].vertices[3 * (21799 - 21666)]);
		Assert.Single(Triangles.GetMeshes(21666, 1));
		Assert.Equal(2, Triangles.GetMeshes(21667, 1).Length);
		Assert.True(Triangles.HasMeshes());
		Mesh first = Triangles.meshes[0];
		Triangles.Cleanup();
		Assert.False(Triangles.HasMeshes() || first);
	}
}
