/*
 * Counts canDel calls and answers true from the numOfDust-th call on; with numOfDust 3 the calls
 * return false, false, true.
 */
using UnityEngine;

public class ClearnDustAddIn : MonoBehaviour {
	int temp;
	public int numOfDust=1;
	// Use this for initialization
	void Start () {
		temp=0;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public bool canDel(){
		temp++;
		if(temp<numOfDust){
			return false;
		}
		return true;
	}
}
