/*
 * Counts canDel calls and answers true from the numOfDust-th call on; with numOfDust 3 the calls
 * return false, false, true.
 */
using UnityEngine;

public class ClearnDustAddIn : MonoBehaviour {
	int delCount;
	public int numOfDust=1;
	// Use this for initialization
	void Start () {
		delCount=0;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public bool canDel(){
		delCount++;
		if(delCount<numOfDust){
			return false;
		}
		return true;
	}
}
