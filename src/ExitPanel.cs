/*
 * Handles pause-menu buttons: ButtonClick stores the choice in a static field and starts a
 * coroutine that plays the button sound, then quits after a two-second fade for 0 or hides the
 * pause panel for 1; other values only play the sound.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.SceneManagement;

public class ExitPanel : MonoBehaviour {

	public static int PauseMenuNunbers;

	public AudioClip ButtonSE01;
	AudioSource audiose;
	
	public GameObject Fadeout_obj;
	public GameObject PausePanel;



	void Start () {
		audiose = GetComponent<AudioSource>();
	}

	void Update () {
	}
	
	public void ButtonClick (int PauseMenuNunber) {
     	// Shared by every instance, and read by the coroutine after its frame waits.
     	PauseMenuNunbers = PauseMenuNunber;
		StartCoroutine("PauseMenuWait");
		Debug.Log("PauseMenuNunbers " + PauseMenuNunbers);
	}
	
	IEnumerator PauseMenuWait(){

		yield return null;
		
		audiose.pitch = 1;
		audiose.PlayOneShot(ButtonSE01);	// ボタン音
		yield return null;
		
			switch( PauseMenuNunbers ) {
			
				case 0: 
				yield return null;
				Fadeout_obj.SetActive(true);
				yield return new WaitForSeconds(2f);
				Application.Quit();
				break;
				case 1: 
				yield return new WaitForSeconds(0.2f);
				PausePanel.SetActive(false);
				break;
			}
	}
}
