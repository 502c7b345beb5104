/*
 * Loads the touch-menu scene about three seconds after this object starts.
 */
using UnityEngine;
using System.Collections;

public class EndButton : MonoBehaviour {

	void Start () {
		StartCoroutine("FadeOutGoToMenu");
	}

	void Update () {
	}
	
	private IEnumerator FadeOutGoToMenu(){
		// Waits one frame before the timed delay.
		yield return null;
		
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("touch-menu");
	}
}
