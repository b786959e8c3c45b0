using UnityEngine;

public class ClassTutorealDynamit2 : ClassTutorealDynamit {

	private int countEnd = 0;

	    
	
	/// <summary>
	/// countEnd starts at 0, so the first call already reaches 1 and destroys the object.
	/// </summary>
	public void endAnim() {
		if (++countEnd >= 1)
			DestroyObject(gameObject);
	}
}
