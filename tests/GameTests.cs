using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Find sees only objects active in the hierarchy, so a child of a hidden menu counts as not
	/// showing.
	/// </summary>
	static bool Showing(string name) => GameObject.Find(name) != null;

	/// <summary>
	/// Takes the cars within 5 of the road's Z, nearest to the track at X 0 first, so index 0 is
	/// the head of a queue on that road.
	/// </summary>
	static List<CarScript> Cars(float roadZ) => Game.Showing<CarScript>().Where(c => Math.Abs(c.transform.position.z - roadZ) < 5).OrderBy(c => Math.Abs(c.transform.position.x)).ToList();

	/// <summary>
	/// SingleOrDefault fails the test if two trains show at once, and gives null when none does.
	/// </summary>
	static Train Train() => Game.Showing<Train>().SingleOrDefault();

	/// <summary>
	/// Maps [0, 360) to [-180, 180) and rounds, so 350 gives -10 and 270 gives -90.
	/// </summary>
	static float Angle(string barrier) => MathF.Round((GameObject.Find(barrier).transform.eulerAngles.x + 180) % 360 - 180);

	/// <summary>
	/// Runs frames until the condition holds; returns the seconds that took.
	/// </summary>
	static float Until(Func<bool> condition, float seconds = 60)
	{
		var waited = 0f;
		// The condition is checked before each frame, so a condition that already holds returns 0
		// without running a frame.
		for (; !condition(); waited += Game.FrameSeconds)
		{
			Assert.True(waited < seconds, "timed out");
			Game.Frame();
		}
		return waited;
	}

	static void ToLevel1(string setting = "UnCity", string weather = "UnClear", int seed = 1)
	{
		Game.Start();
		Game.Press("Play");
		// Press has run one frame, and this second frame lets the requested scene load finish.
		Game.Frame();
		Game.Press(setting);
		Game.Press(weather);
		Game.Press("Play");
		// Seeded just before the frame in which Level1 is built and started, so Random draws from
		// then on follow the seed.
		UnityEngine.Random.InitState(seed);
		Game.Frame();
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MainMenuPlayOpensLevelSelectionAfterOneFrame()
	{
		Game.Start();
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Press("Play"));
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.True(Loading.Loading1);
		Assert.False(Showing("PlayBtn"));
		Assert.Equal("button", GameObject.Find("MainMenu").GetComponent<AudioSource>().clip.name);
		// Play is now hidden, so this Press fails, but its frame completes the pending load.
		Assert.False(Game.Press("Play"));
		Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MusicLoopsWhileSoundIsOnAndStopsOtherwise()
	{
		Game.Start();
		var music = GameObject.Find("Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// The bg clip is 5 s long, so it is still playing at 7.5 s only if it was played again.
		Game.Wait(music.clip.length * 1.5f);
		Assert.True(music.isPlaying);
		PlayerPrefs.SetInt("Sound", 0);
		Game.Frame();
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void SpinnerTurnsOnlyWhileASceneLoads()
	{
		Game.Start();
		var spinner = GameObject.Find("Loading").GetComponent<Image>();
		Assert.False(spinner.enabled);
		Game.Press("Play");
		Assert.True(spinner.enabled);
		// 360 - 300 / 30 = 350: the spinner turned back 10 degrees in one frame, which is 300
		// degrees a second.
		Assert.Equal(360 - 300 * Game.FrameSeconds, spinner.rectTransform.eulerAngles.z, 2);
		Game.Frame();
		// Found again because the load replaced the scene, Loading included.
		Assert.False(GameObject.Find("Loading").GetComponent<Image>().enabled);
	}

	[Fact]
	public void LevelSelectionHighlightsEachPairAndPlaySavesIt()
	{
		Game.Start();
		Game.Press("Play");
		Game.Frame();
		string[] settings = { "City", "Desart", "Forest" }, weathers = { "Clear", "Snow", "Rain" };
		for (var setting = 0; setting < 3; setting++)
		{
			for (var weather = 0; weather < 3; weather++)
			{
				Game.Press("Un" + settings[setting]);
				Game.Press("Un" + weathers[weather]);
				for (var i = 0; i < 3; i++)
				{
					Assert.Equal(i == setting, Showing("Sel" + settings[i]));
					Assert.NotEqual(i == setting, Showing("Unsel" + settings[i]));
					Assert.Equal(i == weather, Showing("Sel" + weathers[i]));
					Assert.NotEqual(i == weather, Showing("Unsel" + weathers[i]));
				}
			}
		}
		// A click already playing is not restarted: it ends 0.2 s after the first of two clicks.
		var click = GameObject.Find("LevelSelection").GetComponent<AudioSource>();
		Game.Wait(1);
		Game.Press("UnCity");
		Game.Frame();
		Game.Press("UnDesart");
		// The first click starts at t and the second two frames later, and the check comes at 7/30
		// s, about 0.233 s. The first click alone ended at 0.2 s; a click restarted by the second
		// would play on until about 0.267 s.
		Game.Wait(4 * Game.FrameSeconds);
		Assert.False(click.isPlaying);
		Assert.True(Game.Press("Play"));
		// Desart and Rain, the last choices, are saved as indices 1 and 2.
		Assert.Equal((1, 2), (PlayerPrefs.GetInt("LevelEnvo"), PlayerPrefs.GetInt("Effect")));
		Assert.False(Showing("PlayByn"));
		Game.Frame();
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LevelOpensWithTheChosenSettingAndWeatherOnly()
	{
		string[] scenery = { "City", "Desert", "Forest", "CitySnow", "DesertSnow", "ForestSnow", "CityRain", "DesertRain", "ForestRain" };
		ToLevel1("UnDesart", "UnRain");
		Assert.Equal(new[] { "Desert", "DesertRain" }, scenery.Where(Showing));
		ToLevel1("UnForest", "UnClear");
		Assert.Equal(new[] { "Forest" }, scenery.Where(Showing));
	}

	[Fact]
	public void CarsComeDriveQueueAtLoweredBarriersScoreAndGo()
	{
		ToLevel1();
		var prefab = GameObject.Find("CarSpawn1").GetComponent<CarSpawn>().car;
		// The two copies stand 1 apart, so they overlap, and the test expects neither to remain
		// after the next frame.
		var meeting = new[] { UnityEngine.Object.Instantiate(prefab, new Vector3(-30, 1, 0), Quaternion.Euler(0, 90, 0)), UnityEngine.Object.Instantiate(prefab, new Vector3(-29, 1, 0), Quaternion.Euler(0, 90, 0)) };
		Game.Press("Fatak1");
		Assert.DoesNotContain(meeting, m => SceneManager.objects.Contains(m));
		Game.Press("Fatak3");
		Assert.InRange(Until(() => Game.Showing<CarScript>().Any()), 5 - 2 * Game.FrameSeconds, 14);
		var first = Game.Showing<CarScript>().First().transform;
		var x = first.position.x;
		Game.Wait(1);
		Assert.Equal(15, Math.Abs(first.position.x - x), 1);

		Game.Wait(25);
		var queue = Cars(0);
		Assert.True(queue.Count >= 2);
		// With Fatak1 at X -4 lowered, the head of road 1's queue stops between X -9.5 and -9 and
		// the next car 6 to 7.5 behind it. Road 2's head, at Fatak3 on X 4, mirrors this.
		Assert.InRange(queue[0].transform.position.x, -9.5f, -9);
		Assert.InRange(queue[1].transform.position.x, queue[0].transform.position.x - 7.5f, queue[0].transform.position.x - 6);
		Assert.InRange(Cars(40)[0].transform.position.x, 9, 9.5f);
		x = queue[1].transform.position.x;
		Game.Wait(1);
		Assert.Equal(x, queue[1].transform.position.x);
		Assert.Equal(0, CarScript.score);

		Game.Press("Fatak1");
		Game.Wait(2);
		// Exactly the queued cars past Score1 at X 10 have scored.
		Assert.Equal(queue.Count(c => c.transform.position.x > 10), CarScript.score);
		Assert.True(CarScript.score >= 2);
		Assert.Equal(CarScript.score.ToString(), GameObject.Find("Score").GetComponent<Text>().text);
		Game.Wait(3);
		Assert.DoesNotContain(queue[0].gameObject, SceneManager.objects);
	}

	[Fact]
	public void TrainsComeAlongTheTrackAndGoAtItsEnd()
	{
		ToLevel1();
		Assert.InRange(Until(() => Train() != null), 15 - 2 * Game.FrameSeconds, 29);
		var train = Train().transform;
		var z = train.position.z;
		Game.Wait(1);
		Assert.Equal(20, train.position.z - z, 1);
		Assert.Equal(0, train.position.x);
		Until(() => Train() == null, 10);
		// TrainDestroy spans Z 99 to 101, and the train's box reaches 5 ahead of its centre. So
		// the train goes with its centre near 94, within one 0.67 step.
		Assert.InRange(train.position.z, 94, 95);
	}

	[Fact]
	public void TrainHittingACarEndsTheGameASecondLater()
	{
		ToLevel1();
		// Fatak2 is road 1's barrier past the track at X 4, so cars halted by it stand on the
		// track.
		Game.Press("Fatak2");
		Until(() => global::Train.GameOver);
		Assert.Equal("crash", Train().GetComponent<AudioSource>().clip.name);
		Assert.True(Train().GetComponent<AudioSource>().isPlaying);
		Assert.Contains(Cars(0), c => !c.GetComponent<Rigidbody>().freezeRotation);
		Game.Frame();
		Assert.True(Showing("GameOverMenu"));
		Assert.False(Showing("PauseBtn"));
		// Time scale drops to 0 between 0.9 s and 1.1 s after the frame that showed the menu.
		Game.Wait(0.9f);
		Assert.Equal(1, Time.timeScale);
		Game.Wait(0.2f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void BarrierButtonsLowerAndRaiseTenDegreesAFrameEvenWhilePaused()
	{
		ToLevel1();
		Game.Press("Fatak3");
		// One press and its frame move the barrier 10 degrees; half a second, 15 frames, takes it
		// down to -90, where it stops.
		Assert.Equal(-10, Angle("Fatak3"));
		Game.Wait(0.5f);
		Assert.Equal(-90, Angle("Fatak3"));
		Assert.Equal(0, Angle("Fatak4"));
		Game.Press("Pause");
		Game.Press("Fatak3");
		// At time scale 0 the barrier still moves 10 degrees a frame.
		Assert.Equal(-80, Angle("Fatak3"));
		Game.Wait(0.5f);
		Assert.Equal(0, Angle("Fatak3"));
		Assert.Equal("0", GameObject.Find("Score").GetComponent<Text>().text);
	}

	[Fact]
	public void BarrierLoweredOntoACarGoesUpAndTheNextPressLowersIt()
	{
		ToLevel1();
		// Waits until a road 1 car reaches X -6, inside Fatak1's sweep, so the lowered barrier
		// meets it.
		Until(() => Cars(0).Any(c => c.transform.position.x >= -6));
		Game.Press("Fatak1");
		Game.Wait(0.5f);
		Assert.Equal(0, Angle("Fatak1"));
		Assert.True(Cars(0)[0].transform.position.x > 0);
		Game.Press("Fatak1");
		Assert.Equal(-10, Angle("Fatak1"));
	}

	[Fact]
	public void TrainsTurnTheRedLightsOnAndOff()
	{
		ToLevel1();
		Game.Press("Fatak1");
		Game.Press("Fatak3");
		Assert.False(Showing("RedLight1") || Showing("RedLight2"));
		foreach (var (light, on, z) in new[] { ("RedLight1", true, -25.5f), ("RedLight1", false, 9.5f), ("RedLight2", true, 19.5f), ("RedLight2", false, 54.5f) })
		{
			Until(() => Showing(light) == on);
			// A light switches when the train's front, 5 ahead of its centre, reaches a trigger's
			// near face. For example, FatakClose1 at Z -20 spans -20.5 to -19.5, so the centre
			// stands at -25.5, within one frame's 0.67.
			Assert.InRange(Train().transform.position.z, z, z + 1);
		}
	}

	[Fact]
	public void PauseFreezesCarsAndSpawningUntilResume()
	{
		ToLevel1();
		Until(() => Game.Showing<CarScript>().Any());
		Game.Press("Pause");
		Assert.Equal((true, false, 0f), (Showing("PauseMenu"), Showing("PauseBtn"), Time.timeScale));
		var car = Game.Showing<CarScript>().Single().transform;
		var x = car.position.x;
		// Over 30 paused seconds the car stays put and no car or train appears, though running,
		// the first train comes by 29 s.
		Game.Wait(30);
		Assert.Equal(x, car.position.x);
		Assert.Single(Game.Showing<CarScript>());
		Assert.Null(Train());
		Game.Press("Resume");
		Assert.Equal((false, true, 1f), (Showing("PauseMenu"), Showing("PauseBtn"), Time.timeScale));
		// Resume's own frame has already moved the car.
		Assert.NotEqual(x, car.position.x);
	}

	[Fact]
	public void RestartOpensAFreshLevelAndHomeTheMainMenu()
	{
		ToLevel1("UnForest", "UnSnow");
		Game.Press("Fatak1");
		Game.Wait(20);
		Assert.True(CarScript.score > 0);
		Game.Press("Pause");
		Game.Press("Restart");
		Game.Frame();
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Assert.Equal("0", GameObject.Find("Score").GetComponent<Text>().text);
		Assert.Equal(0, Angle("Fatak1"));
		Assert.Equal((false, false, 1f), (Showing("PauseMenu"), Showing("GameOverMenu"), Time.timeScale));
		// The saved Forest and Snow choice survives the restart.
		Assert.True(Showing("Forest") && Showing("ForestSnow"));
		Game.Press("Fatak1");
		Assert.Equal(-10, Angle("Fatak1"));
		Game.Press("Pause");
		Game.Press("Home");
		Game.Frame();
		Assert.Equal(("MainMenu", 1f), (SceneManager.GetActiveScene().name, Time.timeScale));
	}

	[Fact]
	public void BannerTapsDriveTheAdPlugIn()
	{
		Game.Start();
		var ad = GameObject.Find("AdmobVNTISObject").GetComponent<AdmobVNTIS>();
		Assert.True(Game.Tap("ShowBanner"));
		Assert.True(ad.bannerShown);
		// The screen's 1920 by 1080, each times 0.3.
		Assert.Equal("576 324", GameObject.Find("ShowBanner").GetComponent<GUIText>().text);
		Game.Tap("HideBanner");
		Assert.False(ad.bannerShown);
		Game.Tap("ShowMargin");
		Assert.Equal((0.3f, 0.3f), (ad.marginX, ad.marginY));
		Game.Tap("ShowMarginAndThenAlign");
		Assert.Equal((0.1f, 0f), (ad.marginX, ad.marginY));
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, ad.rules);
		Game.Tap("ShowRules");
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, ad.rules);
	}

	[Fact]
	public void InterstitialTapShowsOne()
	{
		Game.Start();
		Assert.True(Game.Tap("LoadInterstitial"));
		// One tap has counted exactly one interstitial.
		Assert.Equal(1, GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial>().shown);
	}
}
