/*
 * Judges a tap on button 1 against gamemain.hitflag1. It updates the score, combo and count fields
 * that are shared on gamemain and shows a JUST, GOOD, POOR or MISS label.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonpush01 : MonoBehaviour {

	public Text HitStateText01;

	private GameObject hitEfx;

	public Animation anim;
	public Animation playeranim;

	public AudioClip mousese01;

	private AudioSource audiose;
	/// <summary>
	/// This holds the note number seen at the last tap. A note counts as hit only while
	/// gamemain.notenumbers is greater, so a second tap before the next note arrives is judged a
	/// miss.
	/// </summary>
	int notesubnumbers=0;
	// Use this for initialization
	void Start () {

		}
	
		public void ButtonPushA()
			{                                
						// Taps do nothing while gamemain.inputplayer is false.
						if(gamemain.inputplayer)
							{
							playeranim.Stop();
							playeranim.Play("mouse01Animation");
							//generate efx     
                        if( gamemain.hitflag1 >0f && gamemain.notenumbers > notesubnumbers )
							{
						 
							hitEfx=Instantiate(gamemain.FxPrefab);
                            hitEfx.transform.SetParent(gamemain.But01.transform,false);
                            Destroy(hitEfx,0.6f);
                          
                            // When dobhit1–3 sum to more than 1, the hit also raises wavehit1,
                            // which any miss resets to 0.
                            if(gamemain.dobhit1+gamemain.dobhit2+gamemain.dobhit3 >1)
							gamemain.wavehit1++;


                           
							// Thresholds: 12 or more is JUST (+1000), 5 up to 12 is GOOD (+500),
							// and above 0 but under 5 is POOR (+100); 7.5 gives GOOD. Each of
							// these adds to the combo.
							if(gamemain.hitflag1 >= 12f)
							{
							HitStateText01.color= new Color(1.0f,1.0f,1.0f);
							HitStateText01.text="ＪＵＳＴ！！" ;
							  
							 gamemain.score+=1000;
							 gamemain.comboflag ++;
							 gamemain.maxjust ++;
							 gamemain.playernotenumbers++;
						  
							}
						
						if(gamemain.hitflag1 <12f && gamemain.hitflag1 >= 5f)
							{
							HitStateText01.color= new Color(0.4f,1.0f,0.4f);
							HitStateText01.text="ＧＯＯＤ！" ;
                        
							gamemain.score+=500;
							gamemain.comboflag ++;
							gamemain.maxgood ++;
							gamemain.playernotenumbers++;
							}
						
						if(gamemain.hitflag1 <5f)
							{
							HitStateText01.color= new Color(0.4f,0.4f,1.0f);
							HitStateText01.text="ＰＯＯＲ！" ;
							
							gamemain.score+=100;
							gamemain.comboflag ++;
							gamemain.maxpoor ++;
							gamemain.playernotenumbers++;
							}


							anim.Stop();
							anim.Play("HitState02Animation");
							}
						else
							{
							gamemain.wavehit1=0;
							HitStateText01.text="ＭＩＳＳ！！" ;
							anim.Stop();
							anim.Play("HitStateAnimation");
							// A miss cashes in the combo: a combo of 6 adds 6000, a combo of 1
							// adds nothing, and then the combo resets.
							if(gamemain.comboflag >1)
							gamemain.score+=gamemain.comboflag*1000;
							gamemain.comboflag=0;
							gamemain.missnotenumbers ++;
							}
                            // The note number is stored after a hit and after a miss alike.
                            notesubnumbers=gamemain.notenumbers;
							}

			}
		
}
