/*
 * Scrolls a background star down at starspeed units per second, wraps it from below y -40 back to
 * y 40, and restarts its animation on each beat.
 */
using UnityEngine;

public class haikei_star01 : MonoBehaviour {

	private Animation anims;

	public float starspeed = -2f;

	void Start () {
		anims = this.GetComponent<Animation> ();
	}
	
	void Update () {
		if (Music.IsJustChangedBeat ()) {
			anims.Stop ();
			anims.Play ();
		}
		transform.Translate (0, starspeed * Time.deltaTime, 0);
		if(transform.position.y < -40){
			Vector3 temppos = transform.position;
			temppos.y = 40;
			transform.position = temppos;
		}
		
	}

}
