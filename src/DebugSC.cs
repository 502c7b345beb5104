/*
 * Writes four static hit counters from gamemain into a UI text every frame, while also sampling
 * the audio playback position, the time and a frame count.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugSC : MonoBehaviour {
	
	private AudioSource audiose;
	public Text debugtext;
	
	private int audiotime;
	
	private int count;
	
	private float time;
	
	// Use this for initialization
	void Start () {
	
		
		// Needs an AudioSource on the same object, because Update reads it every frame.
		audiose = GetComponent<AudioSource>();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		audiotime = audiose.timeSamples;
		time = Time.time;
		
		count = count + 1;
		
		debugtext.text = "HIT1 " + gamemain.wavehit1 + 
						" D1 " + gamemain.dobhit1 + 
						" D2 " + gamemain.dobhit2 + 
						" D3 " + gamemain.dobhit3 ;
	}
}
