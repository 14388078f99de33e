// A stand-in for the Unity engine, which can't be had here: only the members that src/ calls,
// and a frame loop that starts, updates and draws the scripts as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject();
			foreach (Component c in ((GameObject)original).components) {
				if (!(c is Transform)) {
					Component fresh = (Component)c.MemberwiseClone();
					fresh.gameObject = copy;
					copy.components.Add(fresh);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		
		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame and also takes components, this
		/// stub removes only GameObjects, and at once.
		/// </summary>
		public static void Destroy(Object obj) {
			((GameObject)obj).destroyed = true;
			GameObject.scene.Remove((GameObject)obj);
		}
		
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	} //Object
	
	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		public Transform transform;
		
		//a prefab is made with inScene false: it is only copied by Instantiate
		public GameObject(bool inScene = true) {
			transform = AddComponent<Transform>();
			if (inScene) {
				scene.Add(this);
			}
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default(T);
		}
	} //GameObject
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		
		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	} //Component
	
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	} //Transform
	
	public class Behaviour : Component {
		public bool enabled = true;
	} //Behaviour
	
	public class Camera : Behaviour {
	} //Camera
	
	public class MonoBehaviour : Behaviour {
		internal bool started;
	} //MonoBehaviour
	
	public class Texture : Object {
	} //Texture
	
	public class GUIStyle {
	} //GUIStyle
	
	public class GUISkin : Object {
		public GUIStyle label, button;
	} //GUISkin
	
	public struct Quaternion {
	} //Quaternion
	
	public struct Rect {
		/// <summary>
		/// The rectangle is dropped in this stub, unlike Unity, which keeps it.
		/// </summary>
		public Rect(float x, float y, float width, float height) {
		}
	} //Rect
	
	#pragma warning disable CS0660, CS0661 //Equals stays exact; == allows for float rounding
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a.x-b.x)*(a.x-b.x) + (a.y-b.y)*(a.y-b.y) + (a.z-b.z)*(a.z-b.z));
		}
		
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Min(Math.Max(t, 0), 1);
			return new Vector3(a.x + (b.x-a.x)*t, a.y + (b.y-a.y)*t, a.z + (b.z-a.z)*t);
		}
		
		//the same place, but for float rounding
		public static bool operator ==(Vector3 a, Vector3 b) {
			return Distance(a, b) < 1e-4f;
		}
		
		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}
	} //Vector3
	
	public static class Mathf {
		public static float Floor(float f) {
			return (float)Math.Floor(f);
		}
	} //Mathf
	
	public static class Random {
		private static System.Random random = new System.Random();
		
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	} //Random
	
	public static class Screen {
		public static int width = 800, height = 600;
	} //Screen
	
	public enum KeyCode { Escape }
	
	public static class Input {
		public static string typed; //the key typed in this frame, by name
		
		public static bool GetKeyDown(string name) {
			return name == typed;
		}
		
		public static bool GetKeyDown(KeyCode key) {
			return GetKeyDown(key.ToString().ToLower());
		}
	} //Input
	
	public static class GUI {
		public static string clicked; //the text of the button clicked in this frame
		public static List<string> drawn = new List<string>(); //what the last frame drew
		
		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add(text);
		}
		
		public static void Label(Rect position, Texture image, GUIStyle style = null) {
			drawn.Add("(" + image.name + ")");
		}
		
		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add("[" + text + "]");
			return text == clicked;
		}
	} //GUI
	
	public static class Application {
		public static Action[] levels; //builds each level's objects
		public static bool quit;
		private static int loading = -1;
		
		public static void Quit() {
			quit = true;
		}
		
		public static void LoadLevel(int index) {
			loading = index;
		}
		
		//one frame: the level asked for loads, new scripts get Awake and Start, then all get Update and OnGUI
		public static void Frame() {
			if (loading >= 0) {
				foreach (GameObject g in GameObject.scene.ToArray()) {
					if (!g.kept) {
						Object.Destroy(g);
					}
				}
				levels[loading]();
				loading = -1;
			}
			List<MonoBehaviour> scripts = new List<MonoBehaviour>(), fresh = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.scene) {
				foreach (Component c in g.components) {
					if (c is MonoBehaviour script) {
						scripts.Add(script);
						if (!script.started) {
							fresh.Add(script);
						}
					}
				}
			}
			Call(fresh, "Awake");
			fresh.ForEach(script => script.started = true);
			Call(fresh, "Start");
			Call(scripts, "Update");
			GUI.drawn.Clear();
			Call(scripts, "OnGUI");
			Input.typed = null;
			GUI.clicked = null;
		}
		
		/// <summary>
		/// Unlike Unity, this stub calls Update and OnGUI on disabled scripts too, and calls OnGUI
		/// only once per frame.
		/// </summary>
		private static void Call(List<MonoBehaviour> scripts, string method) {
			foreach (MonoBehaviour script in scripts) {
				if (!script.gameObject.destroyed) {
					script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
				}
			}
		}
	} //Application
} //UnityEngine
