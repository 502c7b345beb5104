/*
 * On Japanese systems, swaps the Text's string for jpText and, unless jpFontSize is 0, its font
 * size too.
 */
using UnityEngine;
using UnityEngine.UI;


public class TextLocalizer : MonoBehaviour
	{
  
  	[Multiline]
	public string jpText;
	public int jpFontSize;
	// Use this for initialization
	void Start () {
		Text val =GetComponent<Text>();
		if(Application.systemLanguage==SystemLanguage.Japanese)
			{
			val.text=jpText;
			if(jpFontSize != 0)
				{
				val.fontSize=jpFontSize;
				}
			}

	}

 }
