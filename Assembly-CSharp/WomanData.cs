/*
 * Carries sprites between scenes through a static list. With set, a click records each renderer's
 * sprite in list order, adding null for a missing renderer. With get, Start copies those sprites
 * back onto this scene's list by index.
 */
using UnityEngine;
using System.Collections.Generic;
public class WomanData : MonoBehaviour {

	public List<SpriteRenderer> list;
	public static List<Sprite> staticList;
	public bool get,set;
	// Use this for initialization
	void Start () {
	
		if(get){
			Debug.Log ("WOMAN DATE GET");
			if(staticList==null){
				return;}
			Debug.Log ("WOMAN HAVE "+staticList.Count);
			// The loop runs over staticList's length, so the list here needs at least as many
			// entries as the list that was recorded.
			for(int i=0;i<staticList.Count;i++){
				if(staticList[i]!=null){
					if(list[i]!=null){
						if(staticList[i]!=null){
							Debug.Log("SET"+list[i].name+" BY "+staticList[i].name);
							list[i].sprite=staticList[i];
						}else
							list[i].sprite=null;
					}
				}else if(list[i]!=null)
					list[i].sprite=null;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnMouseDown(){
		if(set){
			Debug.Log ("WOMAN DATE SET");
			// Each click replaces the whole snapshot rather than adding to it.
			staticList=new List<Sprite>();
			for(int i=0;i<list.Count;i++){
				if(list[i]!=null){
					staticList.Add(list[i].sprite);
				} else
					staticList.Add(null);
			}
			Debug.Log ("DONE,Set "+staticList.Count);
		}
	}
}
