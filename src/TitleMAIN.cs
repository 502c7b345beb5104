/*
 * Runs the title intro as one timed coroutine: ZalsalorLogo hides after 3 s, then the title music
 * starts, the title logo appears, a sound plays, the effect is removed, and finally the text and
 * start button appear.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class TitleMAIN : MonoBehaviour
	{

	public GameObject StartButton;
	public GameObject TitleLogo;
	public GameObject ZalsalorLogo;
	public GameObject TitileEfx;
	public GameObject ZalsalorTEXT;
	public AudioClip Se001;

	private AudioSource audiose;

	// Use this for initialization
	void Start () 
		{
	  
		// This turns off Debug logging for the whole app, which also silences the Debug.Log calls
		// in the other scripts from then on.
		Debug.logger.logEnabled = false;//ログを表示しない
		Application.targetFrameRate = 60;
		QualitySettings.vSyncCount =1;
		audiose = GetComponent<AudioSource>();

	
		StartCoroutine("MainStartwait");

		}
	
	// Update is called once per frame
	void Update () {
		
		}
	IEnumerator MainStartwait()
		{
		yield return new WaitForSeconds(3.00f);

		ZalsalorLogo.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		Music.Play("TitleBGM","");


		TitleLogo.SetActive(true);
		yield return new WaitForSeconds(0.6f);

		audiose.PlayOneShot(Se001);
		yield return new WaitForSeconds(1.2f);

		TitileEfx.SetActive(false);

		yield return new WaitForSeconds(0.7f);
		ZalsalorTEXT.SetActive(true);
		StartButton.SetActive(true);
		}

	}
