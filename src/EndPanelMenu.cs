/*
 * Moves from the title to how-to-play: it finds the title music object, stops its looping, seeks
 * the music to section 003, waits two seconds, destroys the object and loads touch-howtoplay.
 */
using UnityEngine;
using System.Collections;

public class EndPanelMenu : MonoBehaviour {

	GameObject obj;

	void Start () {
		StartCoroutine("FadeOutGoToHowToPlay");
	}

	void Update () {
	}
	
	private IEnumerator FadeOutGoToHowToPlay(){
		yield return new WaitForSeconds(.05f);
		
		obj = GameObject.Find("TitleBGM");
		// Tries the name Unity gives to an instantiated copy.
		if (obj == null){
			obj = GameObject.Find("TitleBGM(Clone)");
		}

		AudioSource bgmsource = obj.GetComponent<AudioSource>();
		// With looping off, the clip ends instead of starting over.
		bgmsource.loop=false;
		yield return new WaitForSeconds(.01f);
		Music.SeekToSection("003");
		yield return new WaitForSeconds(2f);
		
		Destroy(obj);
		yield return new WaitForSeconds(.01f);		
		
		Application.LoadLevel("touch-howtoplay");
	}
}
