/*
 * Loads the touch-menu scene after a coroutine waits 0.05 + 2 + 0.01 = 2.06 seconds.
 */
using UnityEngine;
using System.Collections;

public class EndPanelGotoMenu : MonoBehaviour {

	void Start () {
		StartCoroutine("FadeOutGoToMenu");
	}

	void Update () {
	}
	
	private IEnumerator FadeOutGoToMenu(){
		yield return new WaitForSeconds(.05f);
		
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(.01f);
		
		Application.LoadLevel("touch-menu");

	}
}
