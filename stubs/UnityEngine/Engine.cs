// Stand-in for the Unity player itself: the scene's objects, the player loop stepped a frame at a
// time by the host (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy),
// coroutines, Invoke, SendMessage, scene loading, registered prefabs, and the record of calls that
// the other stand-ins (ads, billing, bridge, audio...) make. Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; } }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal float wakeTime;
		internal int frame;
		internal bool done;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Inside FixedUpdate this stub still gives the frame's deltaTime, while Unity's
		/// Time.deltaTime returns fixedDeltaTime when read from FixedUpdate.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Engine
	{
		public const float FrameTime = 0.02f;
		/// <summary>Every Debug.Log line and every recorded stand-in call, printed through Output.</summary>
		public static readonly List<string> Calls = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static Action<string> Output = Console.WriteLine;
		internal static bool BuildingPrefab;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<GameObject> deferred;
		static string pendingScene;
		static int pendingIndex = -1;
		static float fixedAccum;
		internal static string sceneName = "";
		internal static int sceneIndex = -1;

		class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

		/// <summary>Forgets everything: objects, scenes, prefabs, prefs, time, input and records.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear(); scenes.Clear(); prefabs.Clear(); folders.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
			Calls.Clear(); Errors.Clear(); deferred = null; pendingScene = null; pendingIndex = -1; fixedAccum = 0;
			sceneName = ""; sceneIndex = -1;
			Time.timeScale = 1f; Time.time = 0; Time.unscaledTime = 0; Time.deltaTime = 0; Time.frameCount = 0;
			PlayerPrefs.DeleteAll(); Input.Reset(); Random.InitState(1); Screen.width = 1280; Screen.height = 720;
			foreach (Action a in ResetHooks) a();
		}
		/// <summary>Static state of the other stand-ins, cleared by Reset.</summary>
		public static readonly List<Action> ResetHooks = new List<Action>();

		public static void Record(string what) { Calls.Add(what); if (Output != null) Output(what); }
		internal static void Error(string what) { Errors.Add(what); Record("ERROR " + what); }

		// ---- scenes and prefabs -------------------------------------------------------------
		public static void RegisterScene(string name, int buildIndex, Action build) { scenes[name] = new KeyValuePair<int, Action>(buildIndex, build); }
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			bool was = BuildingPrefab;
			BuildingPrefab = true;
			try { prefabs[path] = build(); } finally { BuildingPrefab = was; }
		}
		public static void RegisterAsset(string path, Object asset) { prefabs[path] = asset; }
		static readonly Dictionary<string, Type> folders = new Dictionary<string, Type>();
		/// <summary>What an untyped Resources.Load under this folder finds: a blank asset of the type.</summary>
		public static void RegisterAssetFolder(string folder, Type type) { folders[folder] = type; }
		internal static Object LoadAsset(string path, Type type)
		{
			Object o;
			if (prefabs.TryGetValue(path, out o)) return o;
			foreach (KeyValuePair<string, Type> f in folders) if (type == null && path.StartsWith(f.Key)) type = f.Value;
			if (type == null || type == typeof(GameObject) || type == typeof(Object)) return null;
			// A path that was never registered still loads here as a blank instance of the
			// requested type, or of its folder's type when no type is given, where Unity's
			// Resources.Load returns null for an asset that does not exist; only GameObject and
			// plain Object requests give null in this stub.
			Object blank = (Object)Activator.CreateInstance(type);
			blank.name = path.Substring(path.LastIndexOf('/') + 1);
			Sprite sprite = blank as Sprite;
			if (sprite != null) { sprite.texture = new Texture2D(100, 100) { name = blank.name }; sprite.rect = new Rect(0, 0, 100, 100); }
			prefabs[path] = blank;
			return blank;
		}
		internal static void RequestLoad(string name, int index)
		{
			if (name != null && !scenes.ContainsKey(name)) { Error("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			if (name == null && !scenes.Values.Any(s => s.Key == index)) { Error("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings"); return; }
			pendingScene = name; pendingIndex = index;
		}
		/// <summary>Loads a registered scene now, as the first frame after LoadScene would.</summary>
		public static void LoadNow(string name)
		{
			RequestLoad(name, -1);
			DoPendingLoad();
		}

		static void DoPendingLoad()
		{
			if (pendingScene == null && pendingIndex < 0) return;
			string name = pendingScene ?? scenes.First(s => s.Value.Key == pendingIndex).Key;
			pendingScene = null; pendingIndex = -1;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
			sceneName = name;
			sceneIndex = scenes[name].Key;
			Build(scenes[name].Value);
		}

		/// <summary>Runs a builder with Awake held back until all its objects and fields are set, as a scene load does.</summary>
		public static void Build(Action build)
		{
			bool outer = deferred == null;
			if (outer) deferred = new List<GameObject>();
			try { build(); }
			finally
			{
				if (outer)
				{
					List<GameObject> list = deferred;
					deferred = null;
					foreach (GameObject go in list) if (go.activeInHierarchy) AwakeObject(go);
				}
			}
		}

		// ---- objects -------------------------------------------------------------------------
		internal static void Register(GameObject go)
		{
			if (go.isPrefab) return;
			objects.Add(go);
			if (deferred != null) deferred.Add(go);
		}
		internal static IEnumerable<GameObject> SceneObjects() { return objects.ToArray().Where(o => !o.destroyed); }
		public static GameObject[] AllObjects() { return SceneObjects().ToArray(); }

		internal static void OnAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || deferred != null || c.gameObject.isPrefab || !c.gameObject.activeInHierarchy) return;
			AwakeBehaviour(mb);
		}
		static void AwakeBehaviour(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}
		static void AwakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) AwakeBehaviour((MonoBehaviour)c);
		}
		internal static void OnActivated(GameObject go)
		{
			if (deferred != null || go.isPrefab) return;
			foreach (GameObject g in Hierarchy(go).ToArray()) if (g.activeInHierarchy) AwakeObject(g);
		}
		internal static void OnDeactivated(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go).ToArray())
			{
				if (!g.activeSelfField && g != go) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					StopCoroutines(mb, x => true);
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
				}
			}
		}
		internal static IEnumerable<GameObject> Hierarchy(GameObject go)
		{
			yield return go;
			foreach (Transform t in go.transform.children.ToArray())
				foreach (GameObject g in Hierarchy(t.gameObject)) yield return g;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed || obj.destroyPending) return;
			// This stub destroys only GameObjects and Components and silently ignores any other
			// Object, such as a ScriptableObject created at run time, which Unity's Destroy does
			// destroy.
			if (!(obj is GameObject) && !(obj is Component)) return;
			obj.destroyPending = t <= 0;
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> all = Hierarchy(go).ToList();
				if (go.activeInHierarchy) OnDeactivated(go);
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components) { c.destroyed = true; Forget(c); }
					objects.Remove(g);
				}
				return;
			}
			Component comp = (Component)obj;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null && mb.awoken)
			{
				if (mb.enabled && comp.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			comp.destroyed = true;
			comp.owner.components.Remove(comp);
			Forget(comp);
		}
		static void Forget(Component c)
		{
			coroutines.RemoveAll(x => x.owner == c);
			invokes.RemoveAll(x => x.owner == c);
		}

		// ---- Instantiate ---------------------------------------------------------------------
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot, Transform parent, bool worldStays = false)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original is Component ? ((Component)original).gameObject : original as GameObject;
			// Any Object that is neither a GameObject nor a Component is copied shallowly here and
			// keeps its name, while Unity's Instantiate makes a serialized copy whose name ends in
			// "(Clone)".
			if (srcGo == null) return (Object)memberwise.Invoke(original, null);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool was = BuildingPrefab;
			BuildingPrefab = false;
			List<GameObject> made = new List<GameObject>();
			GameObject copy;
			List<GameObject> outerDeferred = deferred;
			deferred = new List<GameObject>();
			try
			{
				copy = CopyObject(srcGo, map, made);
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
				copy.name = srcGo.name + "(Clone)";
				Transform tr = copy.transform;
				if (parent != null) tr.SetParent(parent, worldStays);
				if (!srcGo.isPrefab && srcGo.transform.parent != null && parent == null)
				{
					tr.position = srcGo.transform.position; tr.rotation = srcGo.transform.rotation;
				}
				if (pos.HasValue) tr.position = pos.Value;
				if (rot.HasValue) tr.rotation = rot.Value;
			}
			finally { BuildingPrefab = was; deferred = outerDeferred; }
			if (outerDeferred != null) outerDeferred.AddRange(made);
			else foreach (GameObject g in made) if (g.activeInHierarchy) AwakeObject(g);
			return map[original];
		}
		static GameObject CopyObject(GameObject src, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			if (go.transform is RectTransform) ((RectTransform)go.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
			made.Add(go);
			map[src] = go;
			go.tag = src.tag; go.layer = src.layer; go.activeSelfField = src.activeSelfField;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component nc;
				if (c is MonoBehaviour) nc = (Component)Activator.CreateInstance(c.GetType());
				else { nc = (Component)memberwise.Invoke(c, null); nc.destroyed = false; nc.destroyPending = false; }
				go.Attach(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform.children)
				CopyObject(child.gameObject, map, made).transform.SetParent(go.transform, false);
			return go;
		}
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool script = src is MonoBehaviour;
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
			for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
					if (script && !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
					if (f.Name == "owner" || f.Name.StartsWith("<")) continue;
					object v = f.GetValue(src);
					if (script && !Serializable(f.FieldType)) continue;
					f.SetValue(dst, Remap(v, map, script));
				}
			}
			if (dst is ICloneFixup) ((ICloneFixup)dst).AfterClone(o => Remap(o, map, true));
		}
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute));
			bool system = t.Namespace != null && t.Namespace.StartsWith("System");
			return t.IsDefined(typeof(SerializableAttribute)) && !system && !typeof(Delegate).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t);
		}
		internal static object Remap(object v, Dictionary<Object, Object> map, bool deep)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : v; }
			if (v is Events.UnityEventBase) return ((Events.UnityEventBase)v).CloneRemapped(x => Remap(x, map, true));
			if (!deep) return v;
			Array arr = v as Array;
			if (arr != null)
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map, true), i);
				return copy;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in list) copy.Add(Remap(x, map, true));
				return copy;
			}
			return v;
		}

		// ---- messages ------------------------------------------------------------------------
		internal static MethodInfo FindMethod(Type type, string name, int args = -1)
		{
			string key = type.FullName + "|" + name + "|" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && (args < 0 || mi.GetParameters().Length == args || (args == 0 && mi.GetParameters().All(p => p.IsOptional))))
					{ m = mi; break; }
			if (m == null && args == 1) m = FindMethod(type, name, 0);
			methods[key] = m;
			return m;
		}
		/// <summary>Calls a script method by name as Unity does for its messages; returns false if there is none.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				args[i] = i == 0 && hasArg ? Convert(arg, ps[0].ParameterType) : (ps[i].IsOptional ? ps[i].DefaultValue : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null));
			try
			{
				object r = m.Invoke(mb, args);
				if (r is IEnumerator && !mb.destroyed && mb.gameObject.activeInHierarchy) StartCoroutine(mb, (IEnumerator)r, null);
			}
			catch (TargetInvocationException e) { Exception(e.InnerException, mb); }
			return true;
		}
		static object Convert(object arg, Type to)
		{
			// A string argument is parsed into a primitive or enum parameter here, a conversion
			// that Unity's SendMessage does not make.
			if (arg is string && to != typeof(string) && to != typeof(object) && (to.IsPrimitive || to.IsEnum))
				return to.IsEnum ? Enum.Parse(to, (string)arg) : System.Convert.ChangeType(arg, to, System.Globalization.CultureInfo.InvariantCulture);
			return arg;
		}
		internal static void Exception(Exception e, Object context)
		{
			Error(e.GetType().Name + ": " + e.Message + " (" + context + ")\n" + e.StackTrace);
		}
		internal static void SendMessage(GameObject go, string method, object value, SendMessageOptions options)
		{
			if (!go.activeInHierarchy) return;
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) found |= Call((MonoBehaviour)c, method, value, value != null);
			if (!found && options == SendMessageOptions.RequireReceiver) Error("SendMessage " + method + " has no receiver!");
		}

		// ---- coroutines and invokes ----------------------------------------------------------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Error("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, root = routine, methodName = name };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == owner && which(c)) { c.done = true; coroutines.Remove(c); }
		}
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Exception(e, co.owner); co.done = true; break; }
				if (co.done) break;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; break; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.waiting = y;
				co.frame = Time.frameCount;
				if (y is WaitForSeconds) co.wakeTime = Time.time + ((WaitForSeconds)y).seconds;
				if (y is WaitForSecondsRealtime) co.wakeTime = Time.unscaledTime + ((WaitForSecondsRealtime)y).seconds;
				return;
			}
			coroutines.Remove(co);
		}
		static void RunCoroutines(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || !coroutines.Contains(co) || !ready(co)) continue;
				co.waiting = null;
				Advance(co);
			}
		}
		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		// ---- the loop ------------------------------------------------------------------------
		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in SceneObjects().ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.awoken && mb.isActiveAndEnabled) yield return mb;
				}
		}
		static void CallAll(string name, bool needStarted)
		{
			foreach (MonoBehaviour mb in Running())
				if (!mb.destroyed && mb.isActiveAndEnabled && (!needStarted || mb.started)) Call(mb, name);
		}
		static void RunStarts()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				List<MonoBehaviour> pending = Running().Where(m => !m.started).ToList();
				if (pending.Count == 0) return;
				foreach (MonoBehaviour mb in pending)
					if (!mb.started && !mb.destroyed && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
			}
		}

		/// <summary>Runs one frame of the player loop (0.02 s of unscaled time).</summary>
		public static void Step()
		{
			DoPendingLoad();
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += FrameTime;
			RunStarts();
			fixedAccum += Time.deltaTime;
			while (fixedAccum >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedAccum -= Time.fixedDeltaTime;
				CallAll("FixedUpdate", true);
				RunCoroutines(c => c.waiting is WaitForFixedUpdate);
			}
			Input.BeginFrame();
			RunStarts();
			CallAll("Update", true);
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.due > Time.time + 1e-5f || !invokes.Contains(inv)) continue;
				if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
				if (!inv.owner.destroyed) Call(inv.owner, inv.method);
			}
			// A coroutine resumes after a frame here only when it yielded null. Any other value
			// that is not a wait, a Coroutine or an IEnumerator, such as yield return 0, leaves it
			// waiting forever, while Unity treats such values as a one-frame wait.
			RunCoroutines(c => c.frame < Time.frameCount && c.waiting == null || c.waiting is Coroutine && ((Coroutine)c.waiting).done
				|| c.frame < Time.frameCount && c.waiting is WaitForSeconds && Time.time + 1e-5f >= c.wakeTime
				|| c.waiting is WaitForSecondsRealtime && Time.unscaledTime + 1e-5f >= c.wakeTime);
			CallAll("LateUpdate", true);
			RunCoroutines(c => c.waiting is WaitForEndOfFrame);
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (d.Value <= Time.time + 1e-5f) { toDestroy.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
		}
		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }
	}

	/// <summary>A stand-in component that holds references needing remapping after Instantiate.</summary>
	internal interface ICloneFixup { void AfterClone(Func<object, object> remap); }
}
