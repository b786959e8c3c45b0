/*
 * Base component that deactivates its object in Start when the hide flag matching the current
 * ClassFlags build type is set: kids first, then the second flag's branch, otherwise regular. Only
 * the one flag chosen by the first matching branch is checked.
 */
using UnityEngine;

public class ClassBaseObject : MonoBehaviour {

	public bool isHideIfKids = false;
	public bool isHideIfRegular = false;
	public bool isHideIfXiaomi = false;

	public virtual void Start(){
		if(ClassFlags.IsKids){
			if(isHideIfKids){
				gameObject.SetActive(false);
				return;
			}
		}else{
			if(ClassFlags.IsXiaomi){
                if (isHideIfXiaomi)
                {
                    gameObject.SetActive(false);
                    return;
                }
			}else{
				if(isHideIfRegular){
					gameObject.SetActive(false);
				}
			}
		}
	}

}
