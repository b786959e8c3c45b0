/*
 * Ground that splits in two around ClassLandDisaster.cloneNozh. Start bakes its scale into both
 * colliders, resets the scale to 1, cuts a sprite as wide as the ground from the texture starting
 * deltaRectTextureX units in, then draws the outline. After createRazlom, the fifth FixedUpdate
 * tick spawns the two side pieces and the sixth posts CREATE_RAZLOM and clears isLive.
 */
using UnityEngine;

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

		// IDD is static and only grows, so idd numbers the grounds 1, 2, 3 in the order their
		// Start runs.
		IDD++;
		idd = IDD;

		spriteRender = GetComponent<SpriteRenderer> ();
		groundHalfWidth = spriteRender.bounds.extents.x;
		float worldSpriteWidth = groundHalfWidth * 2f / transform.localScale.x;

		float worldSpriteWidthPixels = spriteRender.sprite.texture.width;

		scaleKoord = worldSpriteWidthPixels / worldSpriteWidth;
		scaleKoord = 100;
		createTextureWithScale_1x1 (transform.position.x - groundHalfWidth, transform.position.x + groundHalfWidth, deltaRectTextureX);

		createLine ();
	}

	public void cancelRazlom() {
		isStartRazlom = false;
	}

	/// <summary>
	/// With scaleKoord 100, a ground from x 1.5 to 4.5 and deltaX 0.5 gives a rect 300 pixels wide
	/// starting at column 50; Sprite.Create's default of 100 pixels per unit shows that as 3 world
	/// units at scale 1, which is the ground's width.
	/// </summary>
	private void createTextureWithScale_1x1(float leftX, float rightX, float deltaX = 0) {
		isStartRazlom = false;

		leftX *= scaleKoord;
		rightX *= scaleKoord;
		deltaX *= scaleKoord;

		float worldSpriteWidth = rightX - leftX;
		float worldSpriteHeight = spriteRender.bounds.extents.y * 2 * scaleKoord;

		Vector3 scale = transform.localScale;

		BoxCollider2D box = GetComponent<BoxCollider2D> ();
		// Multiplying the sizes first keeps the colliders' world size once the scale becomes 1: a
		// box 1 wide at x scale 3 becomes 3 wide.
		box.size = new Vector3 (box.size.x * scale.x, box.size.y * scale.y, 0);
		boxTrigger.size = new Vector3 (boxTrigger.size.x * scale.x, boxTrigger.size.y * scale.y, 0);

		transform.localScale = new Vector3(1f, 1f, 0f);

		Texture2D texture = spriteRender.sprite.texture;
		Vector2 spriteSize = new Vector3 (worldSpriteWidth, worldSpriteHeight, 0);
		Vector2 textureSize = new Vector3 (texture.width, texture.height);

		// The rect is clamped to the texture size past its offset, because Sprite.Create fails on
		// a rect outside the texture.
		if (spriteSize.x > textureSize.x - deltaX) {
			spriteSize.x = textureSize.x - deltaX;
		}
		if (spriteSize.y > textureSize.y) {
			spriteSize.y = textureSize.y;
		}

		float top = textureSize.y - spriteSize.y;

		Rect rect = new Rect (deltaX, top, spriteSize.x, spriteSize.y);

		spriteRender.sprite = Sprite.Create (texture, rect, new Vector2(0.5f, 0.5f));
	}

	public override void FixedUpdate() {
		base.FixedUpdate();

		if (isStartRazlom) {
			timeAction++;
			// timeAction is never reset, so cancelRazlom pauses the count rather than restarting
			// it.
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
		if (isStartRazlom) return;
		isStartRazlom = true;

		GameObject nozh = ClassLandDisaster.cloneNozh;

		refForNewGround2 = nozh.transform.position.x - ClassLandDisaster.nozhHalfWidth;
		refForNewGround1 = nozh.transform.position.x + ClassLandDisaster.nozhHalfWidth;
	}

	private void makeNew2Grounds() {

		// Example: a ground from x 0 to 4, with ClassLandDisaster.cloneNozh at x 1 and
		// nozhHalfWidth 0.2, gives a left piece from 0 to 0.8, which returns 0.8 + 0.4 = 1.2, and
		// a right piece from 1.2 to 4 with texture offset 1.2 + deltaRectTextureX, its distance
		// from the old left edge.
		float summ = createNewPartGround_ByScale(transform.position.x - groundHalfWidth, refForNewGround2, render.material.color,
			deltaRectTextureX);

		createNewPartGround_ByScale(refForNewGround1, transform.position.x + groundHalfWidth, render.material.color,
			summ + deltaRectTextureX);
	}

	private float createNewPartGround_ByScale(float leftX, float rightX, Color color, float deltaX = 0f) {

		float height = transform.localScale.y;
		transform.localScale = new Vector3 (1f, 1f, 0f);

		float worldSpriteWidth = spriteRender.bounds.extents.x;

		float kWidth = (rightX - leftX) / 2;

		float centerX = leftX + kWidth;

		float summ = kWidth / worldSpriteWidth;

		// Pieces 0.14 wide or less are not spawned, but their width still counts in the returned
		// offset.
		if (kWidth > 0.07) {
			GameObject newGround = Instantiate (ground, new Vector3 (centerX, transform.position.y, 0f), transform.rotation);
			newGround.transform.localScale = new Vector3 (summ, height, 0);
			newGround.GetComponent<ClassGround> ().deltaRectTextureX = deltaX;

			newGround.GetComponent<Renderer> ().material.color = color;
		}

		float textureOffset = (kWidth * 2) + ((ClassLandDisaster.nozhHalfWidth*2));

		transform.localScale = new Vector3 (1f, height, 0);

		return textureOffset;
	}

	public override void destroy () {
		base.destroy ();
	}

}
