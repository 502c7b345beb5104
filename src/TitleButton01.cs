/*
 * Handles the title screen's start button: it plays the confirm sound at a raised pitch and loads
 * the "touch-menu" scene about one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TitleButton01 : MonoBehaviour {

	public AudioClip TitleButtonSE01;

	private AudioSource audiose;
	

            
	public GameObject Fadeout_obj;
	




            // Use this for initialization
	void Start () {
                 
				
		 audiose = GetComponent<AudioSource>();
		
		
		
		}
	public void TitleButtonA()
		{                                
                         StartCoroutine("TitleButtonAwait");
                         // Turning off the Button right away stops repeated taps from starting
                         // more coroutines and scene loads.
                         GetComponent<Button> ().interactable = false;

		}

     IEnumerator TitleButtonAwait()
                    {
        
                yield return new WaitForSeconds(0.05f);
		
                   audiose.pitch=1.40f;
                   audiose.PlayOneShot(TitleButtonSE01);
                 yield return new WaitForSeconds(1.00f);


             
              Application.LoadLevel("touch-menu");
        
                     
		 }


	}
