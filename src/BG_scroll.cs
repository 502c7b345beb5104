/*
 * Moves the object vertically by speed units per second, independent of frame rate.
 */
using UnityEngine;

public class BG_scroll : MonoBehaviour {
	public float speed = -2;
	
	void Start () {
	
	}
	
	void Update () {
		transform.Translate(0, speed * Time.deltaTime, 0);
	}
}
