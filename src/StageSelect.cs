/*
 * Runs the stage select screen. Start reads the star ratings, high scores and unlock flags into
 * static arrays that other scripts, such as UnityAdsExample, also use. Start also finds or creates
 * the title music object and then starts StageMenuMainWait, which draws the labels and enables the
 * playable buttons; BuyButtonComp starts it again. Slot 0 of stagestars holds the highest unlocked
 * main stage, slots 1–9 hold 0–3 stars for stages 1–9, and slots 11–13 hold the stars for EX1–EX3,
 * which open only when ExLock[1] is 1. ButtonClick stores the chosen stage in the static
 * stagenambers, and StageMenuButtonWait reads it to pick the scene to load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageSelect : MonoBehaviour {

	public AudioClip TitleButtonSE01;
	public AudioClip TitleButtonSE02;
	public AudioClip TitleButtonSE03;

	private AudioSource audiose;


	public GameObject Fadeout_obj;

	/// <summary>
	/// These arrays are sized 20 here, but Start replaces them with the arrays that PlayerPrefsX
	/// returns.
	/// </summary>
	public static int[] stagestars =new int[20];
	public static int[] Hiscore =new int[20];
	/// <summary>
	/// Index 1 is the only slot this file reads; 1 means the EX stages are unlocked.
	/// </summary>
	public static int[] ExLock =new int[4];

	public static int stagenambers;
	public static int BgmDelay;

	public GameObject BuyButton;
	public GameObject BuyBaseButton;
	public Text BuyMissText;

	public GameObject[] menuicon;
	public Text[] startext;
	public GameObject[] iconFX;
	public GameObject bgmsub;

	private GameObject obj;

	// Use this for initialization
	void Start () 
		{

		// If no music object survived from an earlier scene, bgmsub is spawned and looked up by
		// Unity's "(Clone)" suffix, so its prefab must be named TitleBGM for obj to be found.
		obj =GameObject.Find("TitleBGM");
		if(obj==null)
			{

			Instantiate(bgmsub);
			obj =GameObject.Find("TitleBGM(Clone)");

			}

		audiose = GetComponent<AudioSource>();
		stagestars = PlayerPrefsX.GetIntArray("Stars", 0, 20);
		Hiscore = PlayerPrefsX.GetIntArray("scorehi", 0, 20);
		ExLock = PlayerPrefsX.GetIntArray("Lock", 0, 4);
		BgmDelay = PlayerPrefs.GetInt("Delay");
		// On a fresh save this is 0; setting it to 1 unlocks stage 1, and the writes below store
		// that change.
		if(stagestars[0]==0){stagestars[0]=1;}
		PlayerPrefsX.SetIntArray("Stars",stagestars);
		PlayerPrefsX.SetIntArray("scorehi",Hiscore);
		PlayerPrefsX.SetIntArray("Lock",ExLock);
		PlayerPrefs.SetInt("Delay",BgmDelay);

		if(ExLock[1]==1)
			{
			BuyButton.SetActive(false);
			BuyBaseButton.SetActive(false);
			}


		BuyButton.SetActive(false);

		Application.targetFrameRate = 60;
       
       		
		// The coroutine is started by its name as a string, so renaming StageMenuMainWait breaks
		// this call without a compile error.
		StartCoroutine("StageMenuMainWait");

		}
		
			
		/// <summary>
		/// Each stage button calls this with its number; the number goes into a static field so
		/// StageMenuButtonWait and UnityAdsExample can read it.
		/// </summary>
		public void ButtonClick(int stagenumber)
			{                                
				stagenambers =stagenumber;
				StartCoroutine("StageMenuButtonWait");
				Debug.Log("Stage " + stagenambers);
			
			}

		/// <summary>
		/// Records the EX purchase and saves it at once, then reruns StageMenuMainWait so the EX
		/// labels lose their silver colour and the EX buttons become clickable.
		/// </summary>
		public void BuyButtonComp()
			{                                
				
				BuyMissText.text ="Buy Comp!!";

				audiose.pitch=1.4f;
				audiose.PlayOneShot(TitleButtonSE03);
				ExLock[1]=1;
				PlayerPrefsX.SetIntArray("Lock",ExLock);

				PlayerPrefs.Save();

				BuyButton.SetActive(false);
				BuyBaseButton.SetActive(false);
				StartCoroutine("StageMenuMainWait");

			}
		public void RecMess()
			{                                
				
				BuyMissText.text ="Receive message!!";
                   // The check keeps repeated messages from replaying the sound and rerunning the
                   // menu coroutine once the purchase is stored.
                   if(ExLock[1]==0)
	               BuyButtonComp();
			
			}
		public void BuyMissButton()
			{                                
				
				BuyMissText.text ="Buy Error!!";
			
			}

	IEnumerator StageMenuMainWait()
		{
      
		yield return new WaitForSeconds(0.1f);
            
		for (int i = 1; i < 10; i++) 
			{  

			// Example: with stagestars[0]=3, stage 4 with 0 stars gets a silver label because it
			// is locked, and a slot holding 2 shows two filled stars; values outside 0–3 leave the
			// label unchanged.
			switch(stagestars[i])
				{
				case 0:
                 if(i <= stagestars[0])
					startext[i].text =i+"\n☆☆☆";
				 else
					startext[i].text ="<color=silver>"+i+"\n☆☆☆</color>";
				break;
				case 1:
					startext[i].text =i+"\n★☆☆";
				break;
				case 2:
					startext[i].text =i+"\n★★☆";
				break;
				case 3:
					startext[i].text =i+"\n★★★";
				break;
				}
			yield return null;
			}

		// i-10 turns slots 11–13 into the labels EX1–EX3; slot 10 is not drawn.
		for (int i = 11; i < 14; i++) 
			{  
			switch(stagestars[i])
				{

				case 0:
				if(ExLock[1]==1)
					startext[i].text ="EX"+(i-10)+"\n☆☆☆";
				else
					startext[i].text ="<color=silver>EX"+(i-10)+"\n☆☆☆</color>";
				break;
				case 1:
					startext[i].text ="EX"+(i-10)+"\n★☆☆";
				break;
				case 2:
					startext[i].text ="EX"+(i-10)+"\n★★☆";
				break;
				case 3:
					startext[i].text ="EX"+(i-10)+"\n★★★";
				break;
			}		
				yield return null;
			}
            


		yield return new WaitForSeconds(0.5f);

		// Below 10, buttons 1 through stagestars[0] are enabled, so 3 enables buttons 1, 2 and 3;
		// otherwise buttons 1–9 are enabled.
		if(stagestars[0] <10)
		for (int i = 1; i < (stagestars[0]+1); i++) 
			menuicon[i].GetComponent<Button>().interactable=true;
		else
		for (int i = 1; i < 10; i++) 
				menuicon[i].GetComponent<Button>().interactable=true;
		

		if(ExLock[1]==1)
		for (int i = 11; i < 14; i++) 
			{

			menuicon[i].GetComponent<Button>().interactable=true;

				// Unplayed EX stages (0 stars) get their highlight effect.
				if(stagestars[i] == 0)
					iconFX[i].SetActive(true);
			}
        
	    // The newest unlocked main stage is highlighted with a sound only while it has no stars;
	    // the check on stagestars[0] keeps the index within stages 1–9.
	    if(stagestars[0] <10)
		if(stagestars[stagestars[0]]==0)
			{
			iconFX[stagestars[0]].SetActive(true);

			audiose.pitch=1.0f;
			audiose.PlayOneShot(TitleButtonSE02);
			}

		yield return new WaitForSeconds(0.01f);

		for (int i = 0; i < 14; i++) {
			Debug.Log("Star " + i + " " + stagestars[i]);
		}
		for (int i = 0; i < 14; i++) {
			Debug.Log("HiScore " + i + " " + Hiscore[i]);
		}
		Debug.Log("ExLock " + ExLock[1]);
		PlayerPrefsX.SetIntArray("Stars",stagestars);

		
		}

	IEnumerator StageMenuButtonWait()
		{
        
		yield return new WaitForSeconds(0.05f);
		// obj is set in Start, so this coroutine depends on Start having found or created the
		// music object.
		AudioSource bgmsource = obj.GetComponent<AudioSource>();
		bgmsource.loop=false;
		yield return new WaitForSeconds(0.01f);

			Music.SeekToSection("003");         

			audiose.pitch=1.4f;
			audiose.PlayOneShot(TitleButtonSE01);
			Fadeout_obj.SetActive(true);  
			yield return new WaitForSeconds(2.0f);
			// The music object is destroyed only after the 2-second fade, just before the scene
			// load.
			Destroy(obj);

			yield return new WaitForSeconds(0.01f);
		// Scene names pad the number to three digits: stage 3 loads "touch-bgm003" and stage 11
		// loads "touch-bgm011"; stage 1 with no stars yet loads "touch-demo01" instead.
		if(stagenambers <10)
			{
			 if(stagenambers==1 && stagestars[1]==0)
				{
				Application.LoadLevel("touch-demo01");
	
				}
			else
				{
				Application.LoadLevel("touch-bgm00"+stagenambers);
				}
			}
			else
			{
			Application.LoadLevel("touch-bgm0"+stagenambers);
			}

		}


}
