/*
 * Check the garage shop, the showroom colour picker, the career track screen and the results
 * screen, reading outcomes from PlayerPrefs, drawn labels and texture names. Prices, rewards and
 * rating bands are checked at their edges: one unit of cash, or a hundredth of a second, either
 * side. Finish stands in for the end of a race by leaving a kept object tagged timee, named after
 * the time, and then loading the results scene gogu.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ShopBuysWithEnoughCashAndLeavesForTheTracks()
	{
		Play.Launch();
		Play.Do("load garage");
		// A fresh garage starts at 10000 cash and score and 0 xp, so the first stop, Nexion at
		// 15000, cannot be bought.
		Assert.Equal((10000, 0, 10000), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("score")));
		Play.Do("tap buy");
		Assert.True(Play.Drawn("aint"));
		// Four nexts reach Sewrool at 10000. Buying spends it all and gives 5 xp, and the
		// purchased notice is gone within 2 seconds.
		Play.Do("tap next", "tap next", "tap next", "tap next", "tap buy");
		Assert.Equal(("Sewrool", 0, 5), (PlayerPrefs.GetString("car"), PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("xp")));
		Assert.True(Play.Drawn("purchased"));
		Play.Do("wait 2");
		Assert.False(Play.Drawn("purchased"));
		Assert.Equal(-12, Camera.main.transform.position.z, 0);
		Play.Do("tap done");
		Assert.Equal("gogu", Application.loadedLevelName);
		Assert.Contains("box load", Program.Do("show"));
	}

	[Fact]
	public void EachStopSellsItsCarAtItsPriceAndNoLess()
	{
		// At each stop, one below the price keeps N/A and the cash and draws aint, while the exact
		// price buys. The sixth stop has no next button.
		var stops = new[] { ("Nexion", 15000), ("Lorgwinn", 80000), ("Bewner", 18000), ("DeKram", 50000), ("Sewrool", 10000), ("Fiorria", 100000) };
		for (int stop = 0; stop < stops.Length; stop++)
			foreach (int cash in new[] { stops[stop].Item2 - 1, stops[stop].Item2 })
			{
				Play.Launch("cash\tint\t" + cash);
				Play.Do("load garage");
				for (int i = 0; i < stop; i++) Play.Do("tap next");
				Assert.False(stop == 5 && Play.Drawn("next"));
				Play.Do("tap buy");
				bool bought = cash == stops[stop].Item2;
				Assert.Equal(bought ? stops[stop].Item1 : "N/A", PlayerPrefs.GetString("car"));
				Assert.Equal(bought ? 0 : cash, PlayerPrefs.GetInt("cash"));
				Assert.Equal(!bought, Play.Drawn("aint"));
			}
	}

	[Fact]
	public void ShowroomColoursTheCarAndNamesTheCarrier()
	{
		Play.Launch();
		// The chosen colour paints body 458 and names the object tagged transmite. Ferrari1 turns,
		// and it is not kept into the garage.
		Play.Do("load showroom", "tap albastru");
		Assert.Equal("sAlbastru", Play.Get<Renderer>("458").material.mainTexture.name);
		Assert.Equal("albastru", GameObject.FindGameObjectWithTag("transmite").name);
		Assert.NotEqual(0, GameObject.Find("Ferrari1").transform.rotation.y);
		Play.Do("load garage");
		Assert.Null(GameObject.Find("Ferrari1"));
	}

	[Fact]
	public void CareerKeepsProgressChoosesTrackAndPaysOncePerRace()
	{
		Play.Launch();
		Play.Do("load garage");
		Assert.Equal(("N/A", 10000), (PlayerPrefs.GetString("car"), PlayerPrefs.GetInt("cash")));
		Assert.True(Play.Drawn("cash: 10000") && Play.Drawn("car: N/A"));
		Play.Do("load gogu", "tap dk", "tap race");
		Assert.True(Play.Drawn("bifat") && Play.Drawn("nocar"));
		Play.Do("wait 2.1");
		Assert.False(Play.Drawn("nocar"));

		Play.Launch("car\tstring\tSewrool", "cash\tint\t100");
		Play.Do("load garage", "load gogu", "tap dm", "tap race");
		Assert.Equal(2, Engine.Vibrations);
		Assert.Equal(new[] { "enginesound" }, Play.Get<AudioSource>("career").played);
		Assert.True(Play.Drawn("load"));
		// Level 2 comes after 9.3 seconds of waits and level 3 by 9.6.
		Play.Do("wait 9.3");
		Assert.Equal(2, Application.loadedLevel);
		Play.Do("wait 0.3");
		Assert.Equal(3, Application.loadedLevel);
		// A win on dm pays 15 xp and 5000 to both cash and score: 100 + 5000 = 5100 and 10000 +
		// 5000 = 15000. Done then loads level 5.
		Play.Get<activity>("career").stat = "winner";
		Play.Do("load afterraace", "wait 0.5");
		Assert.Equal((15, 5100, 15000), (PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("score")));
		Assert.Equal("win", Play.Get<Renderer>("rezultat").material.mainTexture.name);
		Play.Do("tap done");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void LosingPaysTheTracksSmallReward()
	{
		// Losing pays ks 2 xp and 25 cash, dk 3 and 50, dm 4 and 75.
		foreach (var (track, xp, cash) in new[] { ("ks", 2, 25), ("dk", 3, 50), ("dm", 4, 75) })
		{
			Play.Launch("car\tstring\tSewrool", "cash\tint\t0", "xp\tint\t0");
			Play.Do("load garage", "load gogu", "tap " + track);
			Play.Get<activity>("career").stat = "loser";
			Play.Do("load afterraace", "wait 0.5");
			Assert.Equal((xp, cash), (PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("cash")));
			Assert.Equal("lost", Play.Get<Renderer>("rezultat").material.mainTexture.name);
		}
	}

	static void Finish(string time)
	{
		new GameObject(time) { tag = "timee" }.AddComponent<dontdestroy>();
		Play.Do("load gogu");
	}

	[Fact]
	public void ResultsRateTheTimeAndKeepTheBest()
	{
		Play.Launch("cash\tint\t0");
		Finish("1.5");
		// 1.5 is the first time, so best, level2 and scor all take it and excellent pays 6000. A
		// later 2.4 under a comma-decimal culture changes only scor.
		Assert.Equal((1.5f, 1.5f, 1.5f, 6000), (PlayerPrefs.GetFloat("best"), PlayerPrefs.GetFloat("level2"), PlayerPrefs.GetFloat("scor"), PlayerPrefs.GetInt("cash")));
		Assert.Equal(new[] { "Your time: 1.5", "Rating: excellent", "Best time: 1.5" }, new[] { "scorul", "rating", "best" }.Select(n => Play.Get<GUIText>(n).text));
		CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // a device whose decimal separator is a comma
		Finish("2.4");
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal((1.5f, 1.5f, 2.4f), (PlayerPrefs.GetFloat("best"), PlayerPrefs.GetFloat("level2"), PlayerPrefs.GetFloat("scor")));
	}

	[Fact]
	public void RatingBandsAndTheirCashMeetAtTheirEdges()
	{
		// Each band includes its upper edge: 2.3 is excellent and 2.31 well done, 5 is not bad and
		// 5.01 bad. None of these times sets level2.
		var bands = new[] { ("2.3", "excellent", 6000), ("2.31", "well done", 4500), ("2.45", "well done", 4500), ("2.46", "very good", 3800),
			("3", "very good", 3800), ("3.01", "good", 3000), ("3.5", "good", 3000), ("3.51", "acceptable", 2500), ("4", "acceptable", 2500),
			("4.01", "quite good", 2000), ("4.5", "quite good", 2000), ("4.51", "not bad", 1500), ("5", "not bad", 1500), ("5.01", "bad", 1000) };
		Play.Launch("cash\tint\t0");
		foreach (var (time, rating, cash) in bands)
		{
			int before = PlayerPrefs.GetInt("cash");
			Finish(time);
			Assert.Equal(("Rating: " + rating, cash), (Play.Get<GUIText>("rating").text, PlayerPrefs.GetInt("cash") - before));
		}
		Assert.False(PlayerPrefs.HasKey("level2"));
	}

	[Fact]
	public void RaceButtonSendsTheColourOnAndLoadsTheRace()
	{
		Play.Launch();
		Play.Do("load showroom");
		// The loading bar waits off screen at x 1000 and reaches 0.53 after 1.5 seconds. The race
		// tap removes any stale timee object.
		Assert.Equal(1000, Play.At("loadin").x);
		new GameObject("0.45") { tag = "timee" };
		Play.Do("tap negru", "tap race");
		Assert.Empty(GameObject.FindGameObjectsWithTag("timee"));
		Assert.Equal(new[] { "sound1" }, Play.Get<AudioSource>("race").played);
		Play.Do("wait 1.5");
		Assert.Equal(0.53f, Play.At("loadin").x);
		Play.Do("wait 3.5");
		Assert.Equal("share", Application.loadedLevelName);
		Assert.Equal("negru", GameObject.FindGameObjectWithTag("transmite").name);
	}

	[Fact]
	public void ChosenColourPaintsTheRaceCar()
	{
		Play.Launch();
		Play.Do("load showroom", "tap albastru", "tap race", "wait 5", "load share");
		// The race scene's police light is also named albastru. It must keep Untagged, and the
		// colour carrier has no Light, so the two are not confused.
		Assert.Equal("sAlbastru", Play.Get<Renderer>("458").material.mainTexture.name);
		Assert.Equal("sAlbastru", Play.Get<Renderer>("459").material.mainTexture.name);
		Assert.Equal("Untagged", Play.Get<Light>("albastru").tag);
		Assert.Null(GameObject.FindGameObjectWithTag("transmite").GetComponent<Light>());
	}
}
