/*
 * Destroys the whole GameObject this component sits on, two seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInPanel : MonoBehaviour {
	
	void Start () {
		Destroy (gameObject, 2f);
	}

}
