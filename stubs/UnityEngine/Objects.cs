/*
 * Stand-in for the Unity 4 engine (UnityEngine.dll), which is not on these machines: the objects
 * of a scene and the components that the comic's scripts use, with only the members that src/
 * and the example host call. There is no renderer: nothing is drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object[] FindObjectsOfType(Type type) {
			return Engine.Components<Component>().Where(type.IsInstanceOfType).ToArray();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		/// <summary>
		/// The new object joins the scene that is loaded now.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.components.Find(c => c.GetType().Name == type);
		}
	}

	/// <summary>
	/// A parent carries its children along, and its turn adds to theirs; it does not scale them.
	/// </summary>
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;

		public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }
		public Quaternion rotation { get { return parent == null ? localRotation : new Quaternion { eulerAngles = parent.rotation.eulerAngles + localRotation.eulerAngles }; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// Engine calls its messages (Awake, Start, Update, OnGUI) by reflection and steps its coroutines.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>
		/// Runs the routine up to its first yield now; Engine resumes it once a frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				coroutines.Add(routine);
			}
		}
	}

	/// <summary>
	/// Orthographic, looking along +z: the screen's height spans twice orthographicSize.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public Ray ScreenPointToRay(Vector3 position) {
			float units = 2 * orthographicSize / Screen.height;
			return new Ray(transform.position + new Vector3((position.x - Screen.width / 2f) * units, (position.y - Screen.height / 2f) * units, 0), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			float pixels = Screen.height / (2 * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * pixels + Screen.width / 2f, offset.y * pixels + Screen.height / 2f, offset.z);
		}
	}

	/// <summary>
	/// A box of size around its object's position.
	/// </summary>
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		/// <summary>
		/// Hits the nearest collider active in the hierarchy in front of the ray, within distance.
		/// Rays run along +z, the only way the stand-in camera casts them.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			foreach (Collider collider in Engine.Components<Collider>()) {
				Vector3 centre = collider.transform.position;
				float along = centre.z - collider.size.z / 2 - ray.origin.z;
				if (along >= 0 && along <= distance && Math.Abs(ray.origin.x - centre.x) <= collider.size.x / 2 && Math.Abs(ray.origin.y - centre.y) <= collider.size.y / 2) {
					distance = along;
					hitInfo = new RaycastHit { collider = collider, point = ray.origin + new Vector3(0, 0, along) };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Texture : Object {
	}

	public class GUITexture : Behaviour {
		public Color color;
	}

	public class AudioClip : Object {
		public float length;
	}

	/// <summary>
	/// Plays nothing aloud: it prints the clip and stays busy for the clip's length.
	/// </summary>
	public class AudioSource : Behaviour {
		private float playingUntil;

		public bool isPlaying { get { return Time.time < playingUntil; } }

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Console.WriteLine("Sound: " + clip.name);
			playingUntil = Math.Max(playingUntil, Time.time + clip.length);
		}
	}
}
