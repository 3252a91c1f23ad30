/*
 * Sits on a dusty object whose dirt spots are its children; DestroyWhenTouchTag washes each spot
 * off. checkDone answers whether no spot is left.
 */
using UnityEngine;

public class ClearDust : MonoBehaviour {
	public bool checkDone(){
		return transform.childCount == 0;
	}
}
