// Stand-in for Unity's player services: Input (set by the host; it sends the OnMouse messages to the
// collider under the pointer), Screen (the host's size, 1280x720 by default), Camera
// (orthographic), PlayerPrefs (in memory), Application (Android; OpenURL and Quit recorded),
// SystemInfo, Debug, Resources (registered prefabs, blank art) and SceneManager.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13 }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxEditor = 16 }

	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly bool[] held = new bool[3];
		static bool wasHeld;
		static GameObject mouseDownHit, lastHit;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly List<Action> queued = new List<Action>(), afterMouse = new List<Action>();
		public static bool GetMouseButton(int b) { return held[b]; }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }

		/// <summary>Host: the key counts as pressed during the next frame.</summary>
		public static void PressKey(KeyCode k) { queued.Add(() => keysDown.Add(k)); }
		/// <summary>Host: the mouse button goes down or up at the next frame.</summary>
		public static void SetMouseButton(int b, bool pressed) { queued.Add(() => held[b] = pressed); }
		/// <summary>Host: runs in the next frame after its OnMouse messages, where the EventSystem's Update handles a press.</summary>
		public static void AfterMouseEvents(Action a) { afterMouse.Add(a); }
		internal static void BeginFrame() { Run(queued); SendMouseEvents(); Run(afterMouse); }
		static void Run(List<Action> actions) { Action[] now = actions.ToArray(); actions.Clear(); foreach (Action a in now) a(); }
		internal static void EndFrame() { keysDown.Clear(); }
		internal static void Reset() { EndFrame(); queued.Clear(); afterMouse.Clear(); Array.Clear(held, 0, 3); mousePosition = Vector3.zero; wasHeld = false; mouseDownHit = lastHit = null; }

		/// <summary>The nearest enabled collider under the pointer, as the camera's ray finds it: the
		/// smallest z, then the smallest box.</summary>
		static GameObject UnderPointer()
		{
			Camera cam = Camera.main;
			Vector3 p = cam != null ? cam.ScreenToWorldPoint(mousePosition) : mousePosition;
			Collider2D best = null;
			Bounds near = new Bounds();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
			{
				Bounds b = c.bounds;
				if (p.x <= b.min.x || p.x >= b.max.x || p.y <= b.min.y || p.y >= b.max.y) continue;
				if (best == null || b.center.z < near.center.z || b.center.z == near.center.z && b.size.x * b.size.y < near.size.x * near.size.y) { best = c; near = b; }
			}
			return best != null ? best.gameObject : null;
		}

		static void Send(GameObject go, string message) { if (go != null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver); }

		/// <summary>OnMouse messages of a touch: down and up to the collider first pressed, drag each
		/// frame it is held, enter, over (each frame) and exit to the collider under the pointer.</summary>
		static void SendMouseEvents()
		{
			bool pressed = held[0];
			GameObject hit = pressed || wasHeld ? UnderPointer() : null;
			if (pressed && !wasHeld) { mouseDownHit = hit; Send(hit, "OnMouseDown"); }
			else if (pressed) Send(mouseDownHit, "OnMouseDrag");
			else if (wasHeld)
			{
				if (hit == mouseDownHit) Send(hit, "OnMouseUpAsButton");
				Send(mouseDownHit, "OnMouseUp");
				mouseDownHit = null;
			}
			if (!pressed) hit = null;
			if (hit != lastHit) { Send(lastHit, "OnMouseExit"); Send(hit, "OnMouseEnter"); }
			Send(hit, "OnMouseOver");
			lastHit = hit;
			wasHeld = pressed;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>()) if (c.CompareTag("MainCamera")) return c;
				return null;
			}
		}
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
				((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int def = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : def; }
		public static float GetFloat(string key, float def = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : def; }
		public static string GetString(string key, string def = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : def; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>Host: every saved key and value.</summary>
		public static IDictionary<string, object> All { get { return new SortedDictionary<string, object>(values); } }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static readonly List<string> OpenedUrls = new List<string>();
		public static void OpenURL(string url) { OpenedUrls.Add(url); Engine.Record("Application.OpenURL " + url); }
		public static void Quit() { Engine.Record("Application.Quit"); }
		static Application() { Engine.ResetHooks.Add(() => OpenedUrls.Clear()); }
	}

	public static class SystemInfo
	{
		public static int maxTextureSize = 4096;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Record(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Error(message == null ? "Null" : message.ToString()); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadAsset(path, null); }
		public static Object Load(string path, Type type) { return Engine.LoadAsset(path, type); }
		public static T Load<T>(string path) where T : Object { return (T)Engine.LoadAsset(path, typeof(T)); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class AsyncOperation : YieldInstruction { public bool isDone = true; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName, buildIndex = Engine.sceneIndex }; }
		public static void LoadScene(string name) { Engine.RequestLoad(name, -1); }
		public static void LoadScene(int index) { Engine.RequestLoad(null, index); }
	}
}
