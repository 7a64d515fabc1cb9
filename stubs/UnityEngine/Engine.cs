/*
 * Stand-in for the Unity 4 engine's player loop and its static services (Application, Time,
 * Input, Screen, Debug). Engine itself is not Unity's: it is the door through which the example
 * host registers the scenes it builds, runs frames and taps the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>
		/// What builds each scene, by the name that Application.LoadLevel asks for.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static string levelToLoad;

		/// <summary>
		/// Replaces the scene's objects with those that the named scene builds.
		/// </summary>
		public static void LoadScene(string name) {
			if (!scenes.ContainsKey(name)) {
				Console.WriteLine("Level '" + name + "' couldn't be loaded");
				return;
			}
			objects.Clear();
			scenes[name]();
			Console.WriteLine("Loaded scene " + name);
		}

		internal static List<T> Components<T>() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		/// <summary>
		/// One frame: Awake for what became active, Start before a behaviour's first Update, then
		/// Update, OnGUI and the coroutines; a level asked for loads at the end.
		/// </summary>
		public static void Frame() {
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => !b.awoken)) {
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.enabled && !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (string message in new[] { "Update", "OnGUI" }) {
				foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().Where(b => b.started)) {
					if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
						Send(behaviour, message);
					}
				}
			}
			foreach (MonoBehaviour behaviour in Components<MonoBehaviour>()) {
				foreach (IEnumerator routine in behaviour.coroutines.ToList()) {
					if (!Run(routine.MoveNext)) {
						behaviour.coroutines.Remove(routine);
					}
				}
			}
			Input.fire1Up = false;
			Time.time += Time.deltaTime;
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene(name);
			}
		}

		/// <summary>
		/// The pointer goes to position, Fire1 is released and one frame runs.
		/// </summary>
		public static void Tap(Vector3 position) {
			Input.mousePosition = position;
			Input.fire1Up = true;
			Frame();
		}

		private static void Send(MonoBehaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				Run(() => { method.Invoke(behaviour, null); return true; });
			}
		}

		/// <summary>
		/// As in the engine, a script's exception is printed and the frame goes on.
		/// </summary>
		private static bool Run(Func<bool> step) {
			try {
				return step();
			} catch (Exception e) {
				Console.WriteLine((e.InnerException ?? e).ToString());
				return false;
			}
		}
	}

	public static class Application {
		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static readonly float deltaTime = 1f / 60;
		public static float time { get; internal set; }
	}

	public static class Input {
		internal static bool fire1Up;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetButtonUp(string buttonName) {
			return fire1Up && buttonName == "Fire1";
		}
	}

	public static class Screen {
		public static readonly int width = 800, height = 600;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end) {
		}
	}
}
