/*
 * Builds a rectangular outline of spaced copies of the shtrih prefab around a width-by-height box
 * centred on this object, and parents every copy to it. createArea lays copies along the top and
 * bottom edges and closes each of those runs with a half-width piece on the right. It then lays
 * copies rotated 90 degrees down the left and right edges and adds half-length rotated pieces at
 * the two bottom corners. height and width must be set before createArea is called, and spacing
 * follows the rendered width of the sprite.
 */
using UnityEngine;

public class ClassBaseTempGroundTectonic : ClassBaseGameObject {

	[HideInInspector]
	public float delta = 0.05f;
	[HideInInspector]
	public float deltaPos;
	[HideInInspector]
	public float height, width;
	[HideInInspector]
	public Vector2 posGround;
	[HideInInspector]
	public Vector2 newPosition;

	public GameObject shtrih;
	public GameObject mainGround;

	public ClassGround objGroundClass;

	public float stepTestLimits = 1f;

	public bool isTestLimitsInUpdate = false;

	public void createArea(){
		Vector2 posGround = transform.position;

		float widthPic = shtrih.GetComponent<SpriteRenderer>().bounds.size.x;
		// The gap between copies is half the sprite width, so each step is 1.5 widths; e.g. sprite
		// width 1 gives add 0.5 and a step of 1.5.
		float add = widthPic / 2f;

		Vector2 coord  = new Vector2(posGround.x - width / 2.0f, posGround.y + height / 2.0f);
		Vector2 coord2 = new Vector2(posGround.x - width / 2.0f, posGround.y - height / 2.0f);
		Vector2 coord3 = new Vector2(posGround.x + width / 2.0f, posGround.y + height / 2.0f);
		Vector2 coord4 = new Vector2(posGround.x + width / 2.0f, posGround.y - height / 2.0f);

		float startX = coord.x + add * 0.75f;
		// The run starts 0.375 widths inside the left edge and stops half a width before the right
		// edge; e.g. box width 6 at x 0 with sprite width 1 places copies at -2.625, -1.125, 0.375
		// and 1.875, then stops because 3.375 is not below 2.5.
		for(float x = startX; x < coord3.x - widthPic / 2.0f; x += (widthPic + add)){
			Instantiate(shtrih, new Vector2(x, coord.y), Quaternion.identity, gameObject.transform);
			Instantiate(shtrih, new Vector2(x, coord2.y), Quaternion.identity, gameObject.transform);
		}

		// Half-width piece placed 0.125 sprite widths inside the right end, closing the top and
		// bottom runs.
		GameObject newObjAngle11 = Instantiate(shtrih, new Vector2(coord3.x - add * 0.25f, coord.y), Quaternion.identity, gameObject.transform);
		    newObjAngle11.transform.localScale = new Vector2(1/2.0f, 1);
		GameObject newObjAngle22 = Instantiate(shtrih, new Vector2(coord3.x - add * 0.25f, coord2.y), Quaternion.identity, gameObject.transform);
		    newObjAngle22.transform.localScale = new Vector2(1/2.0f, 1);


		float startY = coord.y - add * 0.75f;
		// Vertical runs mirror the horizontal ones, stepping downward from 0.375 widths below the
		// top edge.
		for(float y = startY; y > coord2.y + widthPic / 2.0f; y -= (widthPic + add)){
			Instantiate(shtrih, new Vector2(coord.x, y), Quaternion.Euler(0,0, 90), gameObject.transform);
			Instantiate(shtrih, new Vector2(coord3.x, y), Quaternion.Euler(0,0, 90), gameObject.transform);
		}

		GameObject newObjAngle33 = Instantiate(shtrih, new Vector2(coord2.x, coord2.y + add * 0.25f), Quaternion.Euler(0,0, 90), gameObject.transform);
		    newObjAngle33.transform.localScale = new Vector2(1/2f, 1);
		GameObject newObjAngle44 = Instantiate(shtrih, new Vector2(coord4.x, coord4.y + add * 0.25f), Quaternion.Euler(0,0, 90), gameObject.transform);
		    newObjAngle44.transform.localScale = new Vector2(1/2f, 1);
	}
}
