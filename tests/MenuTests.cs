/*
 * Drive the menu, prompt and scene-flow scenes through Play's command strings and check what they
 * leave: labels drawn, the loaded level, Time.timeScale, the prefs file, opened links and the quit
 * flag. Every test starts with Play.Launch. It writes a fresh temporary prefs file holding the
 * given lines plus a "preloader" key, then restarts the program, because engine, prefs and time
 * state are static and the tests run one at a time. Play.Do fails unless each command returns an
 * empty string, so Program.Do("show") is called directly when its text is wanted.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TitleCareerLoadsLevelOneAndResetDeletesProgress()
	{
		// A fresh launch keeps only the preloader key, so the title has no reset button. Tapping
		// career loads level 1, and the loading box is then listed by show.
		Play.Launch();
		Assert.True(Play.Drawn("title"));
		Assert.False(Play.Drawn("reset"));
		Play.Do("tap career");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("box load", Program.Do("show"));

		// This launch keeps a car, a score and the movie flag. Reset must delete all three and
		// save at once, because the file is read back with no quit in between.
		Play.Launch("car\tstring\tSewrool", "score\tint\t5", "movie\tint\t1");
		Play.Do("tap reset");
		Assert.False(PlayerPrefs.HasKey("car") || PlayerPrefs.HasKey("score") || PlayerPrefs.HasKey("movie"));
		Assert.DoesNotContain("car", File.ReadAllText(Engine.PrefsPath));
	}

	[Fact]
	public void LaunchRedirectsThroughPreloaderToMenuUnlessKept()
	{
		Play.Launch();
		// With the launch's preloader key present, 1.1 seconds lead to startScene and remove the
		// key, so quitting saves the prefs without it.
		Play.Do("wait 1.1");
		Assert.Equal("startScene", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("preloader"));
		Play.Do("key Escape", "tap yes");
		Assert.DoesNotContain("preloader", File.ReadAllText(Engine.PrefsPath));

		// Started with a null prefs path there is no kept preloader key, so the preloader goes on
		// to the menu within 0.1 seconds.
		Engine.PrefsPath = null;
		Program.Start();
		Assert.Equal("preloader", Application.loadedLevelName);
		Play.Do("wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);

		Play.Launch();
		// While emi.loadingPart is set, the preloader holds even after 0.5 seconds.
		Play.Get<emi>("emi").loadingPart = true;
		Play.Do("load preloader", "wait 0.5");
		Assert.Equal("preloader", Application.loadedLevelName);
	}

	[Fact]
	public void EmiExitPromptPausesResumesAndQuits()
	{
		Play.Launch();
		// The exit button is drawn only once the menu is loaded. Its prompt pauses with timeScale
		// 0, and tapping no resumes at 1.
		Assert.False(Play.Drawn("exit"));
		Play.Do("load menu", "tap exit");
		Assert.Equal(0, Time.timeScale);
		Play.Do("tap no");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Drawn("exit"));
		Play.Do("key Escape", "tap yes");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void ExitPromptFetchesTheAdAndAsksBeforeQuitting()
	{
		Play.Launch();
		exit prompt = Play.Get<exit>("exit");
		Assert.Equal("TurboChase", prompt.numejoc);
		Assert.Equal("market://details?id=com.example.turbo.chase", prompt.adLink);
		Assert.Equal("1", prompt.showLink);
		Assert.Equal(64, prompt.imagine.width);
		// Tapping the ad pauses and tags the prompt Exit. Tapping no clears both, back to Untagged
		// and timeScale 1.
		Play.Do("tap ad");
		Assert.Equal((0f, "Exit"), (Time.timeScale, prompt.tag));
		Assert.True(Play.Drawn("areyousure"));
		Play.Do("tap no");
		Assert.Equal((1f, "Untagged"), (Time.timeScale, prompt.tag));
		Play.Do("key Escape", "tap yes");
		Assert.True(Engine.Quit);
	}

	static readonly string[] Panel = { "ExitPanel", "ContinueExit", "MoreGamesExit", "QuitExit", "newGameExit" };

	[Fact]
	public void ExitPanelShowsPausesAndHides()
	{
		Play.Launch();
		Play.Do("key Escape");
		Assert.All(Panel, part => Assert.True(Play.Get<Image>(part).enabled));
		Assert.Equal(0, Time.timeScale);
		Play.Do("send ExitCanvas OnContinue");
		Assert.All(Panel, part => Assert.False(Play.Get<Image>(part).enabled));
		Assert.Equal(1, Time.timeScale);
		// Links open in call order: more games gives the publisher search, then the image gives
		// the ad link. OnQuit sets the quit flag.
		Play.Do("send ExitCanvas OnMoreGames", "send ExitCanvas OnImageExit", "send ExitCanvas OnQuit");
		Assert.Equal(new[] { "market://search?q=pub:Example+Games", "market://details?id=com.example.turbo.chase" }, Engine.Opened);
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void MainMenuPlaysAndOpensMoreGamesInBothLayouts()
	{
		Play.Launch();
		Play.Do("load menu", "tap more", "tap pplay");
		Assert.Equal("garage", Application.loadedLevelName);
		// The after-race layout is tapped by screen point rather than by label. It too must reach
		// the garage and open the publisher page once more.
		Play.Do("load afterraace", "wait 3", "tap 180 300", "tap 180 203");
		Assert.Equal("garage", Application.loadedLevelName);
		Assert.Equal(new[] { "market://search?q=pub:Sample+Publisher", "market://search?q=pub:Sample+Publisher" }, Engine.Opened);
	}

	[Fact]
	public void SplashLoadsGarageAfterFourSeconds()
	{
		Play.Launch();
		Play.Do("load splash", "wait 3.9");
		Assert.Equal("splash", Application.loadedLevelName);
		Play.Do("wait 0.2");
		Assert.Equal("garage", Application.loadedLevelName);
	}

	[Fact]
	public void IntroFilmRunsItsCamerasSoundsAndCaptions()
	{
		Play.Launch();
		// Waits add up along the film: first caption and camera at 9.5 s, second caption at 12,
		// second camera at 13.5, third camera at 15.5 with all four sounds and the movie flag
		// saved, and level 1 at 19.5.
		Play.Do("load movie", "wait 9.5");
		AudioSource sound = Play.Get<AudioSource>("movie");
		Assert.Equal(new[] { "getin" }, sound.played);
		Assert.True(Play.Drawn("text1") && Play.Get<Camera>("camera1").enabled);
		Play.Do("wait 2.5");
		Assert.True(Play.Drawn("text2"));
		Play.Do("wait 1.5");
		Assert.True(Play.Get<Camera>("camera2").enabled && !Play.Get<Camera>("camera1").enabled);
		Play.Do("wait 2");
		Assert.True(Play.Get<Camera>("camera3").enabled && !Play.Drawn("text2"));
		Assert.Equal(new[] { "getin", "usa", "start", "music" }, sound.played);
		Assert.Equal(1, PlayerPrefs.GetInt("movie"));
		Play.Do("wait 4");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MusicIsKeptAndSilentInGarage()
	{
		Play.Launch();
		AudioSource music = Play.Get<AudioSource>("BackgroundSound");
		// The garage mutes the music and the menu restores 0.4 on the very same kept AudioSource.
		Assert.Equal(0.4f, music.volume);
		Play.Do("load garage");
		Assert.Equal(0, Play.Get<AudioSource>("BackgroundSound").volume);
		Play.Do("load menu");
		Assert.Same(music, Play.Get<AudioSource>("BackgroundSound"));
		Assert.Equal(0.4f, music.volume);
	}

	[Fact]
	public void MapLoadsFirstTrackAndSecondOnlyWhenUnlocked()
	{
		Play.Launch();
		Play.Do("load map");
		// With no level2 key the second track shows a lock and its tap leaves the map open. A kept
		// level2 time of 1.5 unlocks it.
		Assert.True(Play.Drawn("locker") && Play.Drawn("complete"));
		Play.Do("tap map2", "wait 0.1");
		Assert.Equal("map", Application.loadedLevelName);
		Play.Do("tap map1");
		Assert.Equal("gogu", Application.loadedLevelName);

		Play.Launch("level2\tfloat\t1.5");
		Play.Do("load map");
		Assert.False(Play.Drawn("locker"));
		Play.Do("tap map2");
		Assert.Equal("gogu2", Application.loadedLevelName);
	}

	[Fact]
	public void PromoArrowSlidesPausesAndOpensTheAd()
	{
		Play.Launch();
		Play.Do("wait 0.5");
		// The promo arrow rests at x 1200. Left slides it to 400 and pauses, right slides it back
		// and resumes. Near allows 1 on x and 0.01 on timeScale.
		Assert.Equal(1200, Play.At("SageataBackground").x, 1);
		Play.Do("send promo OnSageataLeft", "wait 0.5");
		Assert.Equal((400f, 0f), (Play.At("SageataBackground").x, Time.timeScale), new Near());
		Play.Do("send promo OnSageataRight", "wait 0.5", "send promo OnImage");
		Assert.Equal((1200f, 1f), (Play.At("SageataBackground").x, Time.timeScale), new Near());
		Assert.Equal(new[] { "market://details?id=com.example.turbo.chase" }, Engine.Opened);
		// The sprite is named by the first |-separated field of the ad answer and is shared with
		// the exit panel's newGameExit image.
		Assert.Equal(AdServer.Answer.Split('|')[0], Play.Get<Image>("SageataImage").sprite.name);
		Assert.Same(Play.Get<Image>("SageataImage").sprite, Play.Get<Image>("newGameExit").sprite);
		Assert.Equal("market://details?id=com.example.turbo.chase", Play.Get<ExitScript>("ExitCanvas").link);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void InterstitialSlidesTheAdInAndOut(bool other)
	{
		Play.Launch();
		// Set after Launch, which resets it to false, so the theory runs both interstitial
		// components through the same steps.
		Scenes.OtherInterstitial = other;
		Play.Do("load afterraace", "wait 3", "tap sageata1", "wait 2");
		GameObject black = GameObject.Find("guiblack");
		Assert.Equal(("Interstital", 0f), (black.tag, Time.timeScale));
		Play.Do("tap sageata2", "wait 0.1");
		Assert.Equal(("Untagged", 1f), (black.tag, Time.timeScale));
		Play.Do("tap pplay", "wait 2");
		Assert.Equal(("map", "Interstital", 0f), (Application.loadedLevelName, black.tag, Time.timeScale));
		Play.Do("tap imagine", "wait 1");
		Assert.Equal(("Untagged", 1f), (black.tag, Time.timeScale));
		Assert.Equal(new[] { "market://details?id=com.example.turbo.chase" }, Engine.Opened);
		GameObject.Find("exit").tag = "Exit";
		Play.Do("wait 0.1");
		Assert.Equal(0, Time.timeScale);

		// A failed ad request leaves the ad out, and play goes on to the map unpaused.
		Play.Launch();
		Scenes.OtherInterstitial = other;
		Application.LoadLevel("afterraace");
		// One frame runs so that the loaded scene's interstitial object exists and its link can be
		// swapped before any wait.
		Engine.Frame();
		string failing = "http://ads.example/none";
		if (other) Play.Get<sageataInterstital>("interstitial").link = failing; else Play.Get<interstitialSageata>("interstitial").link = failing;
		Play.Do("wait 1", "tap pplay", "wait 1");
		Assert.Equal(("map", "Untagged", 1f), (Application.loadedLevelName, GameObject.Find("guiblack").tag, Time.timeScale));
		Assert.DoesNotContain(Play.Log, line => line.StartsWith("interstitial "));
	}

	[Fact]
	public void MoreGamesOpensThePublisherPage()
	{
		Play.Launch();
		Play.Do("load menu", "send more OnMoreGames");
		Assert.Equal(new[] { "market://search?q=pub:Sample+Publisher" }, Engine.Opened);
	}

	[Fact]
	public void KeptObjectsSurviveLevelLoads()
	{
		Play.Launch();
		Play.Do("load garage", "load share");
		Assert.All(new[] { "guiblack", "exit", "emi", "career", "BackgroundSound", "status", "ExitCanvas", "promo", "ExitPanel" },
			name => Assert.NotNull(GameObject.Find(name)));
		Assert.Null(GameObject.Find("title"));
	}
}

/// <summary>
/// Compares (x, timeScale) pairs with x within 1 and timeScale within 0.01, so (400.6, 0.004)
/// equals (400, 0). The constant hash leaves every decision to Equals.
/// </summary>
class Near : System.Collections.Generic.IEqualityComparer<(float, float)>
{
	public bool Equals((float, float) a, (float, float) b) => System.Math.Abs(a.Item1 - b.Item1) < 1 && System.Math.Abs(a.Item2 - b.Item2) < 0.01;
	public int GetHashCode((float, float) a) => 0;
}
