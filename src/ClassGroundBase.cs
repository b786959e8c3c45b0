/*
 * Static ground that draws its outline with a LineRenderer on a separate GameObject, using the
 * BoxCollider2D size and the current position and ignoring scale and collider offset. createLine
 * needs Start to have fetched the collider first, and destroy removes the line object too.
 */
using UnityEngine;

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
		
		Vector2 size = boxCollider.size;
		float width = size.x/2;
		float height = size.y/2;

		Vector2 pos = transform.position;

		// The corners run top-right, bottom-right, bottom-left, top-left, then back along the
		// bottom to top-right, so the top edge is never drawn; a 2×1 box at the origin gives
		// corners (±1, ±0.5).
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
