/*
 * Plays MasterBGM and activates fedepl once the musical time passes 420.
 */
using UnityEngine;

public class Ending : MonoBehaviour {
	
	public GameObject fedepl;

	void Start () {

		Music.Play ("MasterBGM", "");
	}

	void Update () {
		
		if(Music.MusicalTime > 420){
			fedepl.SetActive(true);
		}
		
	}
}
