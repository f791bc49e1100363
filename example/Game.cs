// The host example: does Unity's part for the game's scripts and no more. It builds the three scenes
// from the real scripts with placeholder objects (names, boxes, blank clips), starts MainMenu, turns
// typed lines into the player's clicks, taps and waits, and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Each Frame advances the engine by this many seconds, a thirtieth, and Wait turns seconds
	/// into frames with it, so "wait 1" runs 30 frames.
	/// </summary>
	public const float FrameSeconds = 1 / 30f;
	/// <summary>
	/// Maps a handler name to every button registered under it, with its click. One name can hold
	/// several, such as Restart under both PauseMenu and GameOverMenu, and Press uses the first one
	/// that is showing.
	/// </summary>
	static readonly Dictionary<string, List<(GameObject button, Action click)>> buttons = new Dictionary<string, List<(GameObject button, Action click)>>();

	/// <summary>
	/// The order of registration fixes the build indices: MainMenu 0, LevelSelection 1, Level1 2.
	/// Start loads index 0. The static constructor runs before Main or any test first uses Game.
	/// </summary>
	static Game()
	{
		SceneManager.AddToBuild("MainMenu", MainMenuScene);
		SceneManager.AddToBuild("LevelSelection", LevelSelectionScene);
		SceneManager.AddToBuild("Level1", Level1Scene);
	}

	/// <summary>
	/// Lines: a handler's name presses its button, "tap NAME" taps an object, "wait SECONDS" runs
	/// frames; the state is printed after each.
	/// </summary>
	public static void Main()
	{
		Start();
		Console.WriteLine(State());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so "wait   2" still splits into two words, and a blank
			// line prints nothing and runs no frame.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			// The invariant culture reads "0.5" as half a second under any locale. A wait whose
			// number fails to parse, or a tap with no name, falls through to Press and is reported
			// as a missing button.
			if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
			{
				Wait(seconds);
			}
			else if (words[0] == "tap" && words.Length == 2)
			{
				if (!Tap(words[1]))
				{
					Console.WriteLine($"no tappable {words[1]} is showing");
				}
			}
			else if (!Press(words[0]))
			{
				Console.WriteLine($"no {words[0]} button is showing");
			}
			Console.WriteLine(State());
		}
	}

	public static void Start()
	{
		// LoadScene builds MainMenu at once, and the frame after it runs the new scripts' Start,
		// so the first printed state already shows their setup.
		SceneManager.LoadScene(0);
		Frame();
	}

	public static void Frame()
	{
		Engine.Frame(FrameSeconds);
	}

	public static void Wait(float seconds)
	{
		// Rounds to the nearest whole frame: 0.5 s is 15 frames, 0.01 s is none, and a negative
		// time runs none.
		for (var frames = (int)Math.Round(seconds / FrameSeconds); frames > 0; frames--)
		{
			Frame();
		}
	}

	/// <summary>
	/// Clicks the button that calls the handler, if it is showing, then runs one frame either way.
	/// </summary>
	public static bool Press(string handler)
	{
		// An unknown name gets the empty default list. With no button showing, FirstOrDefault
		// gives the default pair, whose click is null, so nothing is invoked and false is
		// returned. A button under an inactive menu is not activeInHierarchy and is passed over.
		var button = buttons.GetValueOrDefault(handler, new List<(GameObject button, Action click)>()).FirstOrDefault(b => b.button.activeInHierarchy);
		button.click?.Invoke();
		// The frame runs even when nothing was clicked, so every Press advances time by one frame.
		Frame();
		return button.click != null;
	}

	/// <summary>
	/// OnMouseDown on the named object, if it is showing and has a collider, then one frame either way.
	/// </summary>
	public static bool Tap(string name)
	{
		// Find returns only active objects, and the null-conditional turns a missing name into
		// false instead of an exception.
		var target = GameObject.Find(name);
		var tappable = target?.GetComponent<Collider>() != null;
		if (tappable)
		{
			target.SendMessage("OnMouseDown");
		}
		Frame();
		return tappable;
	}

	/// <summary>
	/// Takes the first T on each active object of the active scene. The car and train prefabs are
	/// left out of SceneManager.objects, so only their copies appear here.
	/// </summary>
	public static IEnumerable<T> Showing<T>() where T : Component => SceneManager.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null);

	/// <summary>
	/// Euler angles come in [0, 360), and anything above 180 is printed as negative: 350 shows as
	/// -10, and 87.5 stays 87.5.
	/// </summary>
	static string Angle(float degrees) => $"{(degrees > 180 ? degrees - 360 : degrees):0.#}";

	public static string State()
	{
		var lines = new List<string> { $"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}" };
		// Cars and trains are left out here because the next lines list them by position.
		lines.Add("showing: " + string.Join(", ", SceneManager.objects.Where(o => o.activeInHierarchy && o.tag != "Car" && o.tag != "Train").Select(o => o.name)));
		lines.AddRange(Showing<Text>().Select(t => $"{t.gameObject.name}: {t.text}"));
		lines.AddRange(Showing<GUIText>().Select(t => $"{t.gameObject.name} label: {t.text}"));
		lines.AddRange(Showing<Loading>().Select(l => "spinner " + (l.loadingTex.enabled ? "on, angle " + Angle(l.loadingTex.rectTransform.eulerAngles.z) : "off")));
		lines.AddRange(Showing<FatakOpenClose>().Select(f => "barriers: " + string.Join(", ", f.Train1Fatak.Select(b => $"{b.name} {Angle(b.transform.eulerAngles.x)}"))));
		lines.Add("cars: " + string.Join(" ", Showing<CarScript>().Select(c => c.transform.position)));
		lines.Add("trains: " + string.Join(" ", Showing<Train>().Select(t => t.transform.position)));
		lines.Add("playing: " + string.Join(", ", Showing<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name)));
		lines.AddRange(Showing<AdmobVNTIS>().Select(ad => $"banner {(ad.bannerShown ? "shown" : "hidden")}, margins {ad.marginX} {ad.marginY}, rules {string.Join(" ", ad.rules)}"));
		lines.AddRange(Showing<AdmobVNTIS_Interstitial>().Select(ad => $"interstitials shown: {ad.shown}"));
		return string.Join(Environment.NewLine, lines) + Environment.NewLine;
	}

	/// <summary>
	/// The GameObject constructor adds the object to SceneManager.objects, so whatever a build
	/// method makes belongs to the scene being built. Passing active as false makes the object
	/// start hidden.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// The yaw turns the object about Y: 90 points transform.forward along +X, and 270 points it
	/// along -X.
	/// </summary>
	static GameObject Place(string name, string tag, float x, float y, float z, float yaw = 0)
	{
		var placed = Make(name);
		placed.tag = tag;
		placed.transform.position = new Vector3(x, y, z);
		placed.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return placed;
	}

	static void Box(GameObject target, Vector3 center, Vector3 size, bool trigger = false)
	{
		var box = target.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}

	static GameObject Trigger(string name, string tag, float x, float y, float z, Vector3 size)
	{
		var trigger = Place(name, tag, x, y, z);
		Box(trigger, new Vector3(0, 0, 0), size, true);
		return trigger;
	}

	/// <summary>
	/// TryAdd leaves an existing list alone, so a second button under the same handler name is
	/// appended and does not replace the first.
	/// </summary>
	static GameObject Button(string handler, GameObject button, Action click)
	{
		buttons.TryAdd(handler, new List<(GameObject button, Action click)>());
		buttons[handler].Add((button, click));
		return button;
	}

	/// <summary>
	/// At 44100 samples a second, the clip's length comes back in seconds: Clip("bg", 5) makes
	/// 220500 samples with a length of 5.
	/// </summary>
	static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

	/// <summary>
	/// The objects every scene has: the loading spinner and the music.
	/// </summary>
	static void Shared()
	{
		// Every scene build passes through here, either by way of Menu or from Level1Scene. So the
		// table holds only the new scene's buttons, and Press cannot click one that was destroyed.
		buttons.Clear();
		var loading = Make("Loading", Make("Canvas"));
		loading.AddComponent<Loading>().loadingTex = loading.AddComponent<Image>();
		var music = Make("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<BGMusic>().bg = Clip("bg", 5);
	}

	static GameObject Tappable<T>(string name) where T : MonoBehaviour, new()
	{
		var tappable = Make(name);
		Box(tappable, new Vector3(0, 0, 0), new Vector3(1, 1, 1));
		tappable.AddComponent<T>();
		return tappable;
	}

	/// <summary>
	/// A menu object with the AudioSource for its button clip.
	/// </summary>
	static T Menu<T>(string name) where T : MonoBehaviour, new()
	{
		Shared();
		var menu = Make(name);
		menu.AddComponent<AudioSource>();
		return menu.AddComponent<T>();
	}

	static void MainMenuScene()
	{
		var main = Menu<MainMenu>("MainMenu");
		main.btnSound = Clip("button", 0.2f);
		main.PlayBtn = Button("Play", Make("PlayBtn", main.gameObject), main.Play);
		Make("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
		Make("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		Tappable<clickToShowBanner>("ShowBanner").AddComponent<GUIText>();
		Tappable<clickToHideBanner>("HideBanner");
		Tappable<clickToShowMargin>("ShowMargin");
		Tappable<clickToShowMarginAndThenAlign>("ShowMarginAndThenAlign");
		Tappable<clickToShowRules>("ShowRules");
		Tappable<clicktoloadinterstitial>("LoadInterstitial");
	}

	static void LevelSelectionScene()
	{
		var selection = Menu<LevelSelection>("LevelSelection");
		var menu = selection.gameObject;
		selection.btnSound = Clip("button", 0.2f);
		selection.SelCity = Make("SelCity", menu);
		selection.SelDesart = Make("SelDesart", menu);
		selection.SelForest = Make("SelForest", menu);
		selection.SelClear = Make("SelClear", menu);
		selection.SelSnow = Make("SelSnow", menu);
		selection.SelRain = Make("SelRain", menu);
		// Only the Unsel objects are registered as buttons: pressing UnCity clicks UnselCity.
		// Press never reaches the Sel objects.
		selection.UnselCity = Button("UnCity", Make("UnselCity", menu), selection.UnCity);
		selection.UnselDesart = Button("UnDesart", Make("UnselDesart", menu), selection.UnDesart);
		selection.UnselForest = Button("UnForest", Make("UnselForest", menu), selection.UnForest);
		selection.UnselClear = Button("UnClear", Make("UnselClear", menu), selection.UnClear);
		selection.UnselSnow = Button("UnSnow", Make("UnselSnow", menu), selection.UnSnow);
		selection.UnselRain = Button("UnRain", Make("UnselRain", menu), selection.UnRain);
		selection.PlayByn = Button("Play", Make("PlayByn", menu), selection.Play);
	}

	/// <summary>
	/// A track along Z at X 0 crosses road 1 (Z 0, cars driving +X) and road 2 (Z 40, cars driving -X).
	/// Each crossing has a barrier on both sides of the track, pivoting at the road's edge at the
	/// height of the cars' rays; lowered, it lies across the road.
	/// </summary>
	static void Level1Scene()
	{
		Shared();
		var open = Make("SceneOpen").AddComponent<SceneOpen>();
		open.cartoonEnvo = Make("City", null, false);
		open.sanFransicoEnvo = Make("Desert", null, false);
		open.Forest = Make("Forest", null, false);
		open.SnowEffectCartton = Make("CitySnow", null, false);
		open.SnowEffectSanfransico = Make("DesertSnow", null, false);
		open.SnowEffectForest = Make("ForestSnow", null, false);
		open.RainEffectCartoon = Make("CityRain", null, false);
		open.RainEffectDesart = Make("DesertRain", null, false);
		open.RainEffectForest = Make("ForestRain", null, false);

		Make("Track");
		Make("Road1");
		Make("Road2");
		var level = Make("FatakOpenClose").AddComponent<FatakOpenClose>();
		// Fatak1 and Fatak2 sit at road 1, on the -X and +X sides of the track. Fatak3 and Fatak4
		// sit at road 2, on the +X and -X sides.
		level.Train1Fatak = new[] { Barrier(1, -4, 0), Barrier(2, 4, 0), Barrier(3, 4, 40), Barrier(4, -4, 40) };
		level.score = Make("Score").AddComponent<Text>();
		level.PauseBtn = Button("Pause", Make("PauseBtn"), level.Pause);
		level.PauseMenu = Make("PauseMenu");
		Button("Resume", Make("Resume", level.PauseMenu), level.Resume);
		Button("Restart", Make("Restart", level.PauseMenu), level.Restart);
		Button("Home", Make("Home", level.PauseMenu), level.Home);
		level.GameOverMenu = Make("GameOverMenu");
		Button("Restart", Make("Restart", level.GameOverMenu), level.Restart);
		Button("Home", Make("Home", level.GameOverMenu), level.Home);
		Button("Fatak1", Make("Fatak1Btn"), level.Fatak1);
		Button("Fatak2", Make("Fatak2Btn"), level.Fatak2);
		Button("Fatak3", Make("Fatak3Btn"), level.Fatak3);
		Button("Fatak4", Make("Fatak4Btn"), level.Fatak4);

		// The car is a prefab kept out of SceneManager.objects, so it never updates, collides or
		// shows. CarSpawn copies it with Instantiate, and the copies join the scene. The Rigidbody
		// is what makes Physics.Step test a car against the triggers, which have none.
		var car = Place("Car", "Car", 0, 0, 0);
		SceneManager.objects.Remove(car);
		car.AddComponent<CarScript>();
		Box(car, new Vector3(0, 0, 0), new Vector3(2, 1, 4));
		car.AddComponent<Rigidbody>().freezeRotation = true;
		// Spawn 1 stands at X -50 facing +X along road 1, and spawn 2 at X 50 facing -X along road
		// 2. Each road's destroy trigger sits at -x, the far end of the road. Its score trigger
		// sits at -x / 5, just past the crossing: Score1 at X 10 and Score2 at X -10.
		foreach (var (name, x, z, yaw) in new[] { ("CarSpawn1", -50f, 0f, 90f), ("CarSpawn2", 50f, 40f, 270f) })
		{
			var spawn = Place(name, "Untagged", x, 1, z, yaw);
			var spawner = spawn.AddComponent<CarSpawn>();
			spawner.car = car;
			spawner.SpawnPoint = spawn;
			Trigger(name.Replace("Spawn", "Destroy"), "CarDestroy", -x, 1, z, new Vector3(2, 4, 8));
			Trigger(name.Replace("CarSpawn", "Score"), "Score", -x / 5, 0.3f, z, new Vector3(2, 0.8f, 8));
		}

		// Like the car, the train is a prefab kept out of the scene. TrainSpawn copies it at Z
		// -60, and the copies head toward TrainDestroy at Z 100.
		var train = Place("Train", "Train", 0, 0, 0);
		SceneManager.objects.Remove(train);
		var engine = train.AddComponent<Train>();
		engine.MoveSpeed = 20;
		engine.crashSound = Clip("crash", 2);
		train.AddComponent<AudioSource>();
		Box(train, new Vector3(0, 0, 0), new Vector3(3, 3, 10));
		train.AddComponent<Rigidbody>();
		var trainSpawn = Place("TrainSpawn", "Untagged", 0, 1.5f, -60);
		var trains = trainSpawn.AddComponent<TrainSpawn>();
		trains.train = train;
		trains.SpawnPoint = trainSpawn;
		Trigger("TrainDestroy", "TrainDestroy", 0, 1.5f, 100, new Vector3(4, 4, 2));

		var redLight1 = Make("RedLight1");
		var redLight2 = Make("RedLight2");
		// The close and open triggers stand on the track before and after each road: Z -20 and 15
		// around road 1 at Z 0, and Z 25 and 60 around road 2 at Z 40. Each trigger's tag equals
		// its name.
		foreach (var (tag, z) in new[] { ("FatakClose1", -20f), ("FatakOpen1", 15f), ("FatakClose2", 25f), ("FatakOpen2", 60f) })
		{
			var lights = Trigger(tag, tag, 0, 1.5f, z, new Vector3(4, 4, 1)).AddComponent<LightControl>();
			lights.RedLight1 = redLight1;
			lights.RedLight2 = redLight2;
		}
	}

	static GameObject Barrier(int number, float x, float roadZ)
	{
		var barrier = Place("Fatak" + number, "Fatak" + number, x, 1, roadZ + 4);
		barrier.AddComponent<FatakCollide>();
		// Upright, the box rises from height 1 to 9. Turned to X -90, the angle a lowered barrier
		// reads in the tests, the offset (0, 4, 0) becomes (0, 0, -4). The box then runs from
		// roadZ - 4 to roadZ + 4 at height 1, across the road.
		Box(barrier, new Vector3(0, 4, 0), new Vector3(1, 8, 1));
		return barrier;
	}
}
