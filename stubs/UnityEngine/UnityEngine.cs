// Stand-in for the Unity engine, not Unity itself: only the members that the game's scripts, the ad
// stand-in and the host example call, each doing its work plainly. The host builds scenes and runs
// frames through SceneManager.AddToBuild, SceneManager.LoadScene and Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}

		/// <summary>
		/// Copies the object and its components into the active scene.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in original.components)
			{
				var part = (Component)component.MemberwiseClone();
				part.gameObject = copy;
				copy.components.Add(part);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>
		/// A new object belongs to the active scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			SceneManager.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>
		/// Calls the method of that name, private ones included, on each script of the object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Send(script, methodName, value);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Stand-in only: the player loop that Unity runs; the host calls Frame once a frame.
	/// </summary>
	public static class Engine
	{
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frameCount;

		/// <summary>
		/// A finished scene load, Start, Update, coroutines, physics, then the objects destroyed this
		/// frame go. Audio needs no step: AudioSource.isPlaying reads the clock.
		/// </summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			SceneManager.Advance();
			Time.deltaTime = Math.Min(seconds, Time.maximumDeltaTime) * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += seconds;
			foreach (var script in Scripts().Where(s => !s.started).ToList())
			{
				script.started = true;
				Send(script, "Start", null);
			}
			foreach (var script in Scripts().ToList())
			{
				if (script.gameObject.activeInHierarchy)
				{
					Send(script, "Update", null);
				}
			}
			foreach (var coroutine in coroutines.ToList())
			{
				if (coroutine.owner.gameObject.destroyed)
				{
					coroutines.Remove(coroutine);
				}
				else if (coroutine.owner.gameObject.activeInHierarchy && frameCount > coroutine.frame && Time.time >= coroutine.until)
				{
					Step(coroutine);
				}
			}
			Physics.Step();
			SceneManager.objects.RemoveAll(o => o.destroyed);
		}

		static IEnumerable<MonoBehaviour> Scripts() => SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		/// <summary>
		/// Runs the routine to its next yield: null or a number waits a frame, WaitForSeconds scaled time.
		/// </summary>
		static void Step(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			coroutine.frame = frameCount;
			coroutine.until = Time.time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal static void Send(MonoBehaviour script, string name, object value)
		{
			var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public static class Time
	{
		public static float deltaTime, time, unscaledTime;
		public static float timeScale = 1;
		public static float maximumDeltaTime = 1 / 3f;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Screen
	{
		public static int width => 1920;
		public static int height => 1080;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>
		/// A blank clip of that many samples.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		float playedAt;

		/// <summary>
		/// From Play until the clip's length has passed in unscaled time, or Stop.
		/// </summary>
		public bool isPlaying => playing && Time.unscaledTime - playedAt < clip.length;

		public void Play()
		{
			playing = true;
			playedAt = Time.unscaledTime;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Stand-in only: the objects of the active scene.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		static int active = -1, loading = -1, requestedAt;

		/// <summary>
		/// Stand-in only: scene files are not written, so the host registers each scene in build order
		/// with the method that builds it.
		/// </summary>
		public static void AddToBuild(string name, Action build)
		{
			scenes.Add((name, build));
		}

		public static Scene GetActiveScene() => new Scene { name = scenes[active].name, buildIndex = active };

		public static void LoadSceneAsync(string sceneName)
		{
			LoadSceneAsync(scenes.FindIndex(s => s.name == sceneName));
		}

		/// <summary>
		/// The running scene gets one more whole frame; the load completes at the start of the next.
		/// </summary>
		public static void LoadSceneAsync(int sceneBuildIndex)
		{
			loading = sceneBuildIndex;
			requestedAt = Engine.frameCount;
		}

		/// <summary>
		/// The old scene's objects go and the new scene is built at once.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			loading = -1;
			active = sceneBuildIndex;
			scenes[active].build();
		}

		internal static void Advance()
		{
			if (loading >= 0 && Engine.frameCount >= requestedAt + 2)
			{
				LoadScene(loading);
			}
		}
	}
}
