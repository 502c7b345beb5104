using UnityEngine;
using UnityEngine.UI;

public class ComboTxtFX : MonoBehaviour {
	
	private Outline ComboTexFX;
	public int FxMode ;	
	private float alpha ;
	
	private int count;
	
	// Use this for initialization
	void Start () {
	
		ComboTexFX = GetComponent<Outline>();
		count = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Fades every second frame: count is set back to 0 and counted up to 1 in the same frame.
		if (count == 2) {
			
			// Once alpha drops below zero it restarts at 1. With mode 1 that gives 0.95, 0.9,
			// and so on.
			if (alpha<0) {alpha = 1;}
			
			switch( FxMode ) {
			case 0:
				alpha = 0;
				break;
			case 1 :
				alpha = alpha - 0.05f;
				break;
			case 2 :
				alpha = alpha - 0.1f;
				break;
			case 3 :
				alpha = alpha - 0.15f;
				break;
			}
			
			// All four channels use alpha, so the outline darkens as it fades.
			ComboTexFX.effectColor = new Color(alpha,alpha,alpha,alpha);
			count = 0;
		}
		count++;
	}
}
