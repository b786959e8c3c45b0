// The host's commands: what a player's taps, the back key, the physics engine's reports, the
// Animator's events and the phone's answers would bring to the game, typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class Host
{
	/// <summary>
	/// Set by Down and cleared by Up. An Up with no earlier Down still releases the mouse button
	/// but sends no UI handlers.
	/// </summary>
	GameObject pressed;

	/// <summary>Registers the scenes and prefabs and loads build index 0, the preloader.</summary>
	public void Start()
	{
		Scenes.Register();
		// "0" parses as a number, so the preloader is loaded by build index.
		SceneManagerLoad("0");
	}

	static void SceneManagerLoad(string scene)
	{
		int index;
		// A numeric argument loads by build index, anything else by scene name; one frame is then
		// stepped.
		if (int.TryParse(scene, out index)) UnityEngine.SceneManagement.SceneManager.LoadScene(index);
		else UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
		Engine.Step();
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command; false for quit.</summary>
	public bool Run(string line)
	{
		// Runs of spaces count as one separator, and a blank line does nothing and keeps the loop
		// going.
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		try
		{
			switch (a[0])
			{
				case "quit": return false;
				// "frames" with no count steps one frame.
				case "frames": Engine.Step(a.Length > 1 ? int.Parse(a[1]) : 1); break;
				case "click": Click(Find(a[1])); break;
				case "down": Down(Find(a[1])); break;
				case "drag": Drag(F(a[1]), F(a[2])); break;
				case "up": Up(); break;
				// Escape is pressed and then two frames are stepped.
				case "back": Input.PressKey(KeyCode.Escape); Engine.Step(2); break;
				// The optional fourth word is passed as the message's string argument.
				// RequireReceiver makes Unity report it when no component has that method.
				case "send": Find(a[1]).SendMessage(a[2], a.Length > 3 ? a[3] : null, SendMessageOptions.RequireReceiver); Engine.Step(); break;
				// Without a speed the hit uses 10.
				case "hit": Hit(Find(a[1]), Find(a[2]), a.Length > 3 ? F(a[3]) : 10f); break;
				// "enter" accepts any number of other objects, all reported in one frame.
				case "enter": Trigger("OnTriggerEnter2D", Find(a[1]), a.Skip(2).Select(Find).ToArray()); break;
				// "stay" repeats the given count of times, default 1. Each repetition is its own
				// Trigger call and so its own frame.
				case "stay": for (int i = a.Length > 3 ? int.Parse(a[3]) : 1; i > 0; i--) Trigger("OnTriggerStay2D", Find(a[1]), Find(a[2])); break;
				case "exit": Trigger("OnTriggerExit2D", Find(a[1]), Find(a[2])); break;
				case "signin":
					if (a[1] != "yes" && a[1] != "no") throw new ArgumentException("signin yes|no");
					GooglePlayGames.PlayGamesLocalUser.AnswerSignIn = a[1] == "yes";
					break;
				case "load": SceneManagerLoad(a[1]); break;
				case "show": Print(a.Length > 1 ? Show(Find(a[1])) : ShowAll()); break;
				case "prefs": foreach (KeyValuePair<string, object> p in PlayerPrefs.All) Print(p.Key + " = " + p.Value); break;
				default: Print("unknown command: " + a[0]); break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
		{
			Print(e.Message);
		}
		return true;
	}

	/// <summary>
	/// Output is silently dropped when no output callback is set.
	/// </summary>
	static void Print(string s) { if (Engine.Output != null) Engine.Output(s); }

	/// <summary>An object by name or path: active ones first.</summary>
	public static GameObject Find(string name)
	{
		// GameObject.Find sees only active objects, so inactive ones fall through to the scan of
		// all objects.
		GameObject go = GameObject.Find(name);
		if (go != null) return go;
		foreach (GameObject g in Engine.AllObjects())
			if (g.name == name || Path(g) == name || Path(g).EndsWith("/" + name)) return g;
		throw new ArgumentException("no object named " + name);
	}

	/// <summary>
	/// The path is built recursively from the root down, joined with "/".
	/// </summary>
	static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

	static void PointAt(GameObject go)
	{
		Camera cam = Camera.main;
		// With no main camera, the world position is used directly as the screen position.
		Input.mousePosition = cam != null ? cam.WorldToScreenPoint(go.transform.position) : go.transform.position;
	}

	static void Handlers<T>(GameObject go, Action<T> call)
	{
		// Each component implementing T is called, so an object with several handlers gets all of
		// them.
		foreach (T h in go.GetComponents<T>()) call(h);
	}

	static PointerEventData Data(GameObject go)
	{
		return new PointerEventData { position = Input.mousePosition, pointerPress = go, selectedObject = go };
	}

	/// <summary>A tap on the object: press this frame, release and click the next. The OnMouse messages go first to the
	/// nearest collider under the pointer, as Unity's camera ray finds it; then the UI handlers go to the object.</summary>
	public void Click(GameObject go)
	{
		Down(go);
		Up();
	}

	public void Down(GameObject go)
	{
		// A hidden object is not pressed: a notice is printed, and pressed and the mouse state are
		// left unchanged.
		if (!go.activeInHierarchy) { Print(go.name + " is not shown"); return; }
		pressed = go;
		PointAt(go);
		Input.SetMouseButton(0, true);
		// The UI pointer and select handlers are deferred until after the mouse events of the
		// stepped frame.
		Input.AfterMouseEvents(() =>
		{
			PointerEventData d = Data(go);
			Handlers<IPointerDownHandler>(go, h => h.OnPointerDown(d));
			Handlers<ISelectHandler>(go, h => h.OnSelect(d));
		});
		Engine.Step();
	}

	public void Drag(float x, float y)
	{
		Camera cam = Camera.main;
		// The offset is in world units. The pointer is moved to world space, shifted and moved
		// back; without a camera, screen and world are treated as the same.
		Vector3 world = (cam != null ? cam.ScreenToWorldPoint(Input.mousePosition) : Input.mousePosition) + new Vector3(x, y, 0);
		Input.mousePosition = cam != null ? cam.WorldToScreenPoint(world) : world;
		Engine.Step();
	}

	public void Up()
	{
		// The pressed object is captured and cleared before the deferred callback runs, so a later
		// Down cannot change which object gets this release.
		GameObject go = pressed;
		pressed = null;
		Input.SetMouseButton(0, false);
		Input.AfterMouseEvents(() =>
		{
			// If the press deactivated the object, or nothing was pressed, no up or click handlers
			// run.
			if (go == null || !go.activeInHierarchy) return;
			PointerEventData d = Data(go);
			Handlers<IPointerUpHandler>(go, h => h.OnPointerUp(d));
			Handlers<IPointerClickHandler>(go, h => h.OnPointerClick(d));
		});
		Engine.Step();
	}

	static Collision2D Collision(GameObject other, Vector2 velocity)
	{
		Collider2D c = other.GetComponent<Collider2D>();
		// The collision is described from the receiver's side: the collider and body are the other
		// object's, and the contact point is at that object's position.
		Collision2D col = new Collision2D { collider = c, rigidbody = other.GetComponent<Rigidbody2D>(), relativeVelocity = velocity };
		col.contacts = new[] { new ContactPoint2D { point = other.transform.position, collider = c } };
		return col;
	}

	static bool HaveColliders(GameObject a, GameObject b)
	{
		foreach (GameObject g in new[] { a, b })
			if (g.GetComponent<Collider2D>() == null) { Print(g.name + " has no collider"); return false; }
		return true;
	}

	/// <summary>A collision of A and B at the given speed, reported to both.</summary>
	public void Hit(GameObject a, GameObject b, float speed)
	{
		if (!HaveColliders(a, b)) return;
		// The direction runs from A to B. When both objects share a position it falls back to
		// straight up.
		Vector2 dir = ((Vector2)(b.transform.position - a.transform.position)).normalized;
		if (dir == Vector2.zero) dir = new Vector2(0, 1);
		// A sees B at dir × speed and B sees A at the opposite. For example, A at (0, 0), B at (3,
		// 4) and speed 10 give dir (0.6, 0.8), so A gets (6, 8) and B gets (-6, -8).
		a.SendMessage("OnCollisionEnter2D", Collision(b, dir * speed), SendMessageOptions.DontRequireReceiver);
		b.SendMessage("OnCollisionEnter2D", Collision(a, dir * -speed), SendMessageOptions.DontRequireReceiver);
		Engine.Step();
	}

	/// <summary>Trigger contacts of A with each other object in one physics step, reported to both sides.</summary>
	public void Trigger(string message, GameObject a, params GameObject[] others)
	{
		// A pair with a missing collider is skipped with a notice; the others are still reported,
		// and one frame is stepped after all of them.
		foreach (GameObject b in others)
		{
			if (!HaveColliders(a, b)) continue;
			a.SendMessage(message, b.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
			b.SendMessage(message, a.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
		}
		Engine.Step();
	}

	static string Describe(GameObject g)
	{
		string s = Path(g);
		UnityEngine.UI.Text t = g.GetComponent<UnityEngine.UI.Text>();
		// Only an enabled, non-empty Text is appended, with its newlines written as \n so each
		// object stays on one line.
		if (t != null && t.enabled && t.text != "") s += " \"" + t.text.Replace("\n", "\\n") + "\"";
		return s;
	}

	public static string ShowAll()
	{
		string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		// Only objects active in the hierarchy are listed, after the active scene's name.
		return "scene " + scene + "\n" + string.Join("\n", Engine.AllObjects().Where(g => g.activeInHierarchy).Select(Describe));
	}

	public static string Show(GameObject g)
	{
		string s = Describe(g) + (g.activeInHierarchy ? "" : " (inactive)") + " at " + g.transform.position + " tag " + g.tag;
		foreach (Component c in g.GetComponents<Component>())
		{
			s += "\n  " + c.GetType().Name;
			if (c is UnityEngine.UI.Button) s += " interactable=" + ((UnityEngine.UI.Button)c).interactable;
			// An override sprite is shown in preference to the base sprite.
			if (c is UnityEngine.UI.Image && ((UnityEngine.UI.Image)c).overrideSprite != null) s += " sprite=" + ((UnityEngine.UI.Image)c).overrideSprite.name;
			else if (c is UnityEngine.UI.Image && ((UnityEngine.UI.Image)c).sprite != null) s += " sprite=" + ((UnityEngine.UI.Image)c).sprite.name;
			if (c is CanvasRenderer) s += " alpha=" + ((CanvasRenderer)c).GetAlpha();
		}
		return s;
	}
}
