/*
 * Each frame, shows this sprite fully opaque while the gamemain hit flag picked by debugnam (1, 2
 * or 3) is above zero, and fully transparent otherwise; any other debugnam leaves the color as it
 * is.
 */
using UnityEngine;

public class hit_debug_s : MonoBehaviour {

	private AudioSource audioSource;
	public int debugnam;
	void  Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
	}
	
	void  Update () {
		switch (debugnam){
			case 1:
				if (gamemain.hitflag1 > 0){
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				} else {
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				}
				break;
			case 2:
				if (gamemain.hitflag2 > 0){
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				} else {
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				}
				break;
			
			case 3:
				if (gamemain.hitflag3 > 0){
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
				} else {
					GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
				}
				break;

		}


	}
}
