/*
 * Loads the touch-ending scene about three seconds after this object starts.
 */
using UnityEngine;
using System.Collections;

public class GotoEnd : MonoBehaviour {

	void Start () {
		StartCoroutine("FadeOutGoToEnd");
	}

	void Update () {
	}
	
	private IEnumerator FadeOutGoToEnd(){
		// Waits one frame before the timed delay.
		yield return null;
		
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("touch-ending");
	}
}
