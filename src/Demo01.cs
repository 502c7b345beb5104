/*
 * Runs a timed intro: half a second after start it plays MasterBGM, nine seconds later it
 * activates fedepl, and two seconds after that it loads the touch-bgm001 scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Demo01 : MonoBehaviour {

public GameObject fedepl;

	void Start () {
	      StartCoroutine("demostart");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private IEnumerator demostart(){
	
		yield return new WaitForSeconds(0.5f);
		Music.Play ("MasterBGM", "");
		yield return new WaitForSeconds(9);
		
		fedepl.SetActive(true);
		yield return new WaitForSeconds(2);
		
		Application.LoadLevel("touch-bgm001");
		yield return new WaitForSeconds(2);

	}
}
