using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//////////////////////////////////////////////////////////////////
/////     ClassUley
//////////////////////////////////////////////////////////////////
public class ClassUley : ClassBaseGameObject {

	private Vector3 velocityUley;
	private Vector3 posEndUley;

	public static string COUNT_BEE_0 = "COUNT_BEE_0";
	private static int ID;
	[HideInInspector]public int idd;

	private ArrayList 		arrBees	= new ArrayList();

	public bool isOskConnected = true;
	public float otskokBee = 45f;
	public float k_Forse = 1f;
	public bool isDestroyed;

	private bool isNoTestCountBee;

	public override void Start() {
		base.Start();

		ID++;
		idd = ID;

		// The bees are the children at Start time and get this hive's settings. Later children are
		// not added.
		foreach (Transform t in transform) {
			arrBees.Add(t.gameObject);
			t.gameObject.GetComponent<ClassBee>().otskok = otskokBee;
			t.gameObject.GetComponent<ClassBee>().k_Forse = k_Forse;
			t.gameObject.GetComponent<ClassBee>().isOskConnected = isOskConnected;
		}


		velocityUley = new Vector3(0f, 5f, 0f);
		posEndUley = new Vector3 (0f, worldScreenSize.y * 0.7f, 0f);

		StartCoroutine ("moveFirst");
	}

	public override void removeFirstIfOutOfScreen () {}	

	IEnumerator moveFirst () {
		// SmoothDamp never gives exactly zero velocity on its own, so this loop can keep running
		// until it is stopped.
		while (velocityUley.magnitude > 0) {
			transform.position = Vector3.SmoothDamp (transform.position, posEndUley, ref velocityUley, 0.3f);
			yield return new WaitForSeconds (0.01f);
		}
	}	

	void FixedUpdate() {
		// COUNT_BEE_0 is posted once, the first time the hive has no children left.
		if (!isNoTestCountBee && transform.childCount == 0) {
			isNoTestCountBee = true;
			NotificationCenter.getI.postNotification (COUNT_BEE_0, gameObject);	
		}
	}

	public void startBeesFlyToAim(System.Object target) {
		// The arrival movement stops here, so the hive stays where the bees leave it.
		StopCoroutine ("moveFirst");
		foreach (GameObject g in arrBees) {
			if (g != null) {
				g.GetComponent<ClassBee> ().startFlyToAim ((GameObject)target);
			}
		}
	}

	public void startBeesFlyToHome() {
		StopCoroutine ("moveFirst");
		foreach (GameObject g in arrBees) {
			if (g != null) {
				g.GetComponent<ClassBee> ().startFlyToHome ();
			}
		}
	}

	public override void destroy () {
		isDestroyed = true;

		StopCoroutine ("moveFirst");
		arrBees = null;

		base.destroy ();
	}
}
//////////////////////////////////////////////////////////////////
/////     ClassWaterDisaster
//////////////////////////////////////////////////////////////////
public class ClassWaterDisaster : ClassBaseGameObject {

	public static string WATER_OVER = "WATER_OVER";
	public static string WATER_MAX = "WATER_MAX";
	public static ClassWaterDisaster WaterDisaster;

	private Vector2 wantedPos;
	private Vector2 startPos;
	private Vector2 velocityWater;
	private bool isWaterStopped;
	public static bool IsWaterInAction;
	public float curUpYWater = -99;

	private float heightWater;
	private float heightWater2;
	private int cours = 1;

	public Text textDebug;
	private ClassSound soundWater;
	
	public override void Start() {
		base.Start();
		soundWater = ClassSound.InitAndPlay ("water", 1f, false, true);
		velocityWater = new Vector2 (0f, 1f);
		heightWater = GetComponent<BoxCollider2D> ().size.y;
		heightWater2 = render.bounds.size.y;

		startPos = new Vector2 (0f, Screen.height);
		Vector2 p = Camera.main.ScreenToWorldPoint (startPos);
		// The start position is below the bottom of the screen by the size of the water: p.y is
		// the world Y of the screen top, so -p.y is the bottom.
		startPos = new Vector2 (0f, -p.y - heightWater/1.3f);
		wantedPos = new Vector2 (0f, -heightWater/2f);

		transform.position = startPos;
		cours = 1;

		WaterDisaster = this;
		IsWaterInAction = true;
	}

	public void setCoursDown() {
		cours = - 1;
		// The way down aims at twice the start depth, so SmoothDamp is still moving when it passes
		// startPos and the stop check below is reached.
		wantedPos = startPos;
		wantedPos.y *= 2f;
	}

	void FixedUpdate() {
		if (isWaterStopped) return;

		if (cours == 1) {
			transform.position = Vector2.SmoothDamp (transform.position, wantedPos, ref velocityWater, 2f);
			// Z is pinned to 8 after every move, because Vector2.SmoothDamp returns Z as 0.
			transform.position = new Vector3(transform.position.x, transform.position.y, 8);
			// The rise counts as finished once SmoothDamp has slowed the upward speed to 0.01 or
			// less. The water then turns to go down and posts WATER_MAX exactly once, because
			// cours changes.
			if (velocityWater.y <= 0.01f) {
				setCoursDown();
				NotificationCenter.getI.postNotification (WATER_MAX, gameObject);	
			}
		}
		else {
			transform.position = Vector2.SmoothDamp (transform.position, wantedPos, ref velocityWater, 7f);
			transform.position = new Vector3(transform.position.x, transform.position.y, 8);

			Vector3 v = transform.position;
			if (v.y < startPos.y) {
				isWaterStopped = true;

				NotificationCenter.getI.postNotification (WATER_OVER, gameObject);	
			}
		}

		// The Y of the water surface, read by other code through the static instance. On destroy
		// it is reset to -99.
		curUpYWater = transform.position.y + (heightWater/2);

		// The lose timer restarts on every physics step while the water is moving, so a level
		// cannot be lost during the flood.
		ClassLevelController.LevelController.resetTimeWaitLose ();
	}

	void  OnTriggerEnter2D (Collider2D other){
		ClassBaseGameObject g = other.gameObject.GetComponent<ClassBaseGameObject> ();
		if (g != null) g.inWaterEnter ();
	}

	void  OnTriggerExit2D (Collider2D other){
		ClassBaseGameObject g = other.gameObject.GetComponent<ClassBaseGameObject> ();
		if (g != null) g.inWaterExit ();
	}

	/// <summary>
	/// Clears the static state, so other objects stop seeing water once this instance is gone.
	/// </summary>
	void OnDestroy () {
		if (soundWater != null) soundWater.fading (true, 0.05f);
		IsWaterInAction = false;
		WaterDisaster = null;
		curUpYWater = -99;
	}
}
//////////////////////////////////////////////////////////////////
/////     ClassGround
//////////////////////////////////////////////////////////////////
public class ClassGround : ClassGroundRazlom {

	public static string MOUSE_DOWN = "MOUSE_DOWN";
	public static string MOUSE_UP = "MOUSE_UP";
	public static string MOUSE_MOVE = "MOUSE_MOVE";
	public static string MOUSE_EXIT = "MOUSE_EXIT";
	public static string MOUSE_ENTER = "MOUSE_ENTER";
	public static string MOUSE_OVER = "MOUSE_OVER";

	public bool isDestroyTriggerOff;
	public float intensity = 0.5f; 

	[HideInInspector] public bool isGenerateMouse;

	public GameObject limitTectonicLeft;
	public GameObject limitTectonicRight;
	public GameObject limitTectonicUp;
	public GameObject limitTectonicDown;
	public bool isOffTectonicMoveDown;
	public bool isIgnorLimitsUp;

	public override void Start () {
		base.Start();
	}

	public override void OnTriggerEnter2D (Collider2D other){
		base.OnTriggerEnter2D (other);
		if (isDestroyTriggerOff)
			return;
		
		ClassDestroyObjects d = other.gameObject.GetComponent<ClassDestroyObjects>();
		if (d != null) d.createOskoloks();
	}

	public static void GenerateMouseDown(Vector2 point) {
	}

	/// <summary>
	/// The flag marks a simulated press. The handlers clear it after posting, so listeners can only
	/// read it while the notification is being sent.
	/// </summary>
	public void generateMouseDown() {
		isGenerateMouse = true;
		OnMouseDown();
	}
	public void generateMouseUp() {
		isGenerateMouse = true;
		OnMouseUp();
	}

	public void OnMouseDown() {
		// While paused, no mouse notifications are posted and isGenerateMouse stays set.
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_DOWN, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseUp() {
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_UP, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseEnter() {
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_ENTER, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseExit() {
		if (ClassLevelController.LevelController.isPause) return;

		NotificationCenter.getI.postNotification (MOUSE_EXIT, gameObject);
		isGenerateMouse = false;
	}
	public void OnMouseOver() {
		if (ClassLevelController.LevelController.isPause) return;
		NotificationCenter.getI.postNotification (MOUSE_OVER, gameObject);
		isGenerateMouse = false;
	}


}

////////////////////////////////////////////////
/// ClassGroundBase
////////////////////////////////////////////////
public class ClassGroundBase : ClassStaticObjects {

	private GameObject myLine;
	private LineRenderer lr = null;

	public Camera cam;
	public Material matLine;
	private BoxCollider2D boxCollider;

	public override void Start() {
		base.Start();
		if (cam == null) cam = Camera.main;
		boxCollider = GetComponent<BoxCollider2D>();
	}

	public void createLine() {
		myLine = new GameObject();
		myLine.name = name + "_line";
		myLine.AddComponent<LineRenderer>();
		lr = myLine.GetComponent<LineRenderer>();
		lr.material = matLine;
		Color c =  new Color(0.2f, 0.4f, 0.4f, 0.9f);
		lr.SetColors(c, c);

		lr.SetWidth(0.08f, 0.08f);

		lr.sortingLayerName = "lineRock";

		updateLine();
	}

	public void updateLine () {
		
		Vector2 s = boxCollider.size;
		float width = s.x/2;
		float height = s.y/2;

		Vector2 pos = transform.position;

		// Seven points trace the box and then go back along the same edges. The line is drawn
		// open, so this goes over the outline without a closing segment.
		Vector3[] pointsLine = new Vector3[7];

		pointsLine[0] = new Vector3(pos.x + width, pos.y + height, 0);
		pointsLine[1] = new Vector3(pos.x + width, pos.y - height, 0);
		pointsLine[2] = new Vector3(pos.x - width, pos.y - height, 0);
		pointsLine[3] = new Vector3(pos.x - width, pos.y + height, 0);
		pointsLine[4] = new Vector3(pos.x - width, pos.y - height, 0);
		pointsLine[5] = new Vector3(pos.x + width, pos.y - height, 0);
		pointsLine[6] = new Vector3(pos.x + width, pos.y + height, 0);

		lr.SetVertexCount(pointsLine.Length);
		lr.SetPositions(pointsLine);


	}

	public override void removeFirstIfOutOfScreen () {}	

	public override void destroy () {
		DestroyObject (lr);
		DestroyObject (myLine);

		base.destroy ();
	}

}
//////////////////////////////////////////////////////////////////
/////     ClassGroundRazlom
//////////////////////////////////////////// //////////////////////
public class ClassGroundRazlom : ClassGroundSeisma {

	public static int IDD;

	private float scaleKoord;
	public SpriteRenderer spriteRender;
	public GameObject ground;
	private int timeAction;

	private int idd;
	[HideInInspector]public float groundHalfWidth;
	public float deltaRectTextureX;
	public static string CREATE_RAZLOM = "CREATE_RAZLOM";
	private bool isStartRazlom;

	public BoxCollider2D boxTrigger;

	private float refForNewGround2;
	private float refForNewGround1;

	public override void Start() {
		base.Start();

		IDD++;
		idd = IDD;

		spriteRender = GetComponent<SpriteRenderer> ();
		groundHalfWidth = spriteRender.bounds.extents.x;
		float worldSpriteWidth = groundHalfWidth * 2f / transform.localScale.x;

		float worldSpriteWidthPixels = spriteRender.sprite.texture.width;

		// This ratio is overwritten on the next line; every world-to-texture conversion uses a
		// fixed 100 units to pixels.
		scaleKoord = worldSpriteWidthPixels / worldSpriteWidth;
		scaleKoord = 100;
		createTextureWithScale_1x1 (transform.position.x - groundHalfWidth, transform.position.x + groundHalfWidth, deltaRectTextureX);

		createLine ();
	}

	public void cancelRazlom() {
		isStartRazlom = false;
	}

	private void createTextureWithScale_1x1(float leftX, float rightX, float deltaX = 0) {
		isStartRazlom = false;

		leftX *= scaleKoord;
		rightX *= scaleKoord;
		deltaX *= scaleKoord;

		float worldSpriteWidth = rightX - leftX;
		float worldSpriteHeight = spriteRender.bounds.extents.y * 2 * scaleKoord;

		float centerX = leftX + (worldSpriteWidth / 2);
		float centerY = worldSpriteHeight / 2;

		Vector3 t = transform.localScale;

		BoxCollider2D b = GetComponent<BoxCollider2D> ();
		// Both colliders take on the current scale before the transform is reset to 1. Without
		// this they would shrink back to their unscaled size.
		b.size = new Vector3 (b.size.x * t.x, b.size.y * t.y, 0);
		boxTrigger.size = new Vector3 (boxTrigger.size.x * t.x, boxTrigger.size.y * t.y, 0);

		transform.localScale = new Vector3(1f, 1f, 0f);

		Texture2D tn = spriteRender.sprite.texture;
		Vector2 spriteSize = new Vector3 (worldSpriteWidth, worldSpriteHeight, 0);
		Vector2 textureSize = new Vector3 (tn.width, tn.height);

		// The rect is clamped to the texture size past its offset, because Sprite.Create fails on
		// a rect outside the texture.
		if (spriteSize.x > textureSize.x - deltaX) {
			spriteSize.x = textureSize.x - deltaX;
		}
		if (spriteSize.y > textureSize.y) {
			spriteSize.y = textureSize.y;
		}

		// The rect is anchored to the top edge of the texture, so a shorter piece shows the top
		// rows.
		float top = textureSize.y - spriteSize.y;

		Rect r = new Rect (deltaX, top, spriteSize.x, spriteSize.y);

		Sprite n = Sprite.Create (tn, r, new Vector2(0.5f, 0.5f));

		spriteRender.sprite = n;
	}

	public override void FixedUpdate() {
		base.FixedUpdate();

		if (isStartRazlom) {
			timeAction++;
			// Splitting happens on the fifth physics step after createRazlom and the notification
			// on the sixth, so listeners see the new pieces already in the scene before this block
			// stops being live.
			if (timeAction == 5) {
				makeNew2Grounds();   // переворачиваемая земля создаст из себя две куска
			}
			if (timeAction == 6) {
				NotificationCenter.getI.postNotification (CREATE_RAZLOM, gameObject);
				isLive = false;	// уничтожим переворачиваеую землю
			}
		}
	}

	public void createRazlom() {
		// A second crack while one is pending is ignored. The cut edges are read from the cut
		// object once, here.
		if (isStartRazlom) return;
		isStartRazlom = true;

		GameObject b = ClassLandDisaster.cloneNozh;

		// refForNewGround2 is the cut's left edge, where the left piece ends, and refForNewGround1
		// is its right edge, where the right piece starts.
		refForNewGround2 = b.transform.position.x - ClassLandDisaster.nozhHalfWidth;
		refForNewGround1 = b.transform.position.x + ClassLandDisaster.nozhHalfWidth;
	}

	private void makeNew2Grounds() {

		GameObject b = ClassLandDisaster.cloneNozh;

		float summ = createNewPartGround_ByScale(transform.position.x - groundHalfWidth, refForNewGround2, render.material.color,
			deltaRectTextureX);

		createNewPartGround_ByScale(refForNewGround1, transform.position.x + groundHalfWidth, render.material.color,
			summ + deltaRectTextureX);
	}

	private float createNewPartGround_ByScale(float leftX, float rightX, Color color, float deltaX = 0f) {

		float height = transform.localScale.y;
		transform.localScale = new Vector3 (1f, 1f, 0f);

		// Uses the unscaled half-width, so this call resets localScale to 1 first and callers pass
		// leftX and rightX in world units. summ is therefore the X scale for the new piece. For
		// example, a piece 2 units wide on a sprite 1 unit half-wide gives kWidth 1 and summ 1.
		float worldSpriteWidth = spriteRender.bounds.extents.x;

		float kWidth = (rightX - leftX) / 2;

		float centerX = leftX + kWidth;

		float summ = kWidth / worldSpriteWidth;

		// A piece whose half-width is 0.07 units or less is not spawned, so a cut near an edge
		// leaves only one piece. The return value is still computed either way.
		if (kWidth > 0.07) {
			GameObject g = Instantiate (ground, new Vector3 (centerX, transform.position.y, 0f), transform.rotation);
			g.transform.localScale = new Vector3 (summ, height, 0);
			g.GetComponent<ClassGround> ().deltaRectTextureX = deltaX;

			g.GetComponent<Renderer> ().material.color = color;
		}

		// Returns the piece width plus the full cut width, which the caller adds to the texture
		// offset so the right piece's texture starts past the left piece and the gap.
		float sc = (kWidth * 2) + ((ClassLandDisaster.nozhHalfWidth*2));

		transform.localScale = new Vector3 (1f, height, 0);

		return sc;
	}

	public override void destroy () {
		base.destroy ();
	}

}
//////////////////////////////////////////////////////////////////
/////     ClassGroundSeisma
//////////////////////////////////////////// //////////////////////
public class ClassGroundSeisma : ClassGroundTectonicUpDown  {
	
	public static string SEISMA_OVER = "SEISMA_OVER";
	private bool isStartSeisma;

	private float maxPik;
	private float curPic;
	private float stepPos;
	private int coursSwing;

	private int coursScale;
	private int startScale;	// для вычисления в FixedUpdate
	private int minScale;	// для вычисления в FixedUpdate
	private int curScale;	// для вычисления в FixedUpdate

	private Vector3 startPos;

	public virtual void cancelSeismaDisaster() {
		transform.position = startPos;
		isStartSeisma = false;
		transform.position = startPos;
		NotificationCenter.getI.postNotification (SEISMA_OVER, gameObject);	// послать
	}

	public void createSeisma() {
		startPos = transform.position;

		isStartSeisma = true;

		maxPik = 1f;
		curPic = 0;
		stepPos = 0.5f;
		coursSwing = 1;	// в какую сторону качает при сейсме

		coursScale = -6;	// при следующем падении

		startScale = 130;
		minScale = 30;
		curScale = startScale;

	}



	public override void FixedUpdate() {
		base.FixedUpdate();
		if (isStartSeisma) {
			makeSwing ();
			updateLine();
		}
	}

	private void makeSwing() {
		// Each step moves stepPos / curScale units. A lower curScale means a larger movement, so
		// the shake first grows (curScale 130 down towards 30 by -6 each full swing) and then
		// shrinks once coursScale flips to +6.
		float r = stepPos * coursSwing;
		Vector3 target = new Vector3(transform.position.x, transform.position.y + (r / curScale), 0f);
		body.MovePosition (target);
		curPic += r;

		// The direction flips each time |curPic| reaches maxPik. Only a completed down half of the
		// swing changes curScale.
		if (Mathf.Abs(curPic) >= Mathf.Abs (maxPik)) {
			if (coursSwing == 1) {
				coursSwing = -1;
			}
			else {
				coursSwing = 1;
				curScale += coursScale;
			}
		}

		if (curScale < minScale && coursScale < 0) {
			coursScale = -coursScale;
		}
		else if (curScale > startScale) {
			cancelSeismaDisaster();
		}
	}

	public override void destroy () {
		base.destroy ();
	}
}
//////////////////////////////////////////////////////////////////
/////     ClassNozhRazlom
//////////////////////////////////////////// //////////////////////
public class ClassNozhRazlom : ClassBaseGameObject {

	void Start () {
		base.Start();
	}


}
//////////////////////////////////////////////////////////////////
/////     ClassStrelkaWind
//////////////////////////////////////////////////////////////////
public class ClassStrelkaWind : ClassBaseGameObject {

	public static string STRELKA_SELECTED = "STRELKA_SELECTED";

	private int cours;

	public bool isShowHint;
	public GameObject hint;

	public override void Start() {
		base.Start();

		hint.SetActive(isShowHint);
	}
}

public class EggInWater: MonoBehaviour {


	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () { Debug.Log ("EggInWater Update UpY="); }
}

public class ex : MonoBehaviour {
	public Material mat;

	public Texture2D texture;
	public GameObject ground;

	void Start () {
	}
}
