using UnityEngine;

public class TitleBGM : MonoBehaviour
    {

    public bool DontDestroyEnabled = true;// ONにした状態でプレビューすればBGMを切るまで続く

	// Use this for initialization
	void Start () 
		{
		if (DontDestroyEnabled)
			{
			// Keeps the music playing across scenes. StageSelect finds this object by name.
			DontDestroyOnLoad(this);
			}
		
		}
		
	// Update is called once per frame
	void Update () {
	
		}
		

	}
