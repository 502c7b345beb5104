/*
 * Shows a Unity Ads video on request; when it is watched to the end, the next main stage is
 * unlocked in StageSelect's shared star array, UnLockText is shown, a sound plays and the array is
 * saved.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{

	private AudioSource audiose;
	public AudioClip se01;

	public GameObject UnLockText;
	// Use this for initialization
	void Start () 
		{
				
		audiose = GetComponent<AudioSource>();

		}


	public void ShowAd() {
		// If no ad is ready, nothing is shown and no callback follows.
		if (Advertisement.IsReady()) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show(string.Empty, options);

			}
		}



	void HandleShowResult (ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");

			// The unlock comes from the stage last chosen in StageSelect: stagenambers 4 sets
			// stagestars[0] to 5. Nothing changes once it is 9 or more.
			if(StageSelect.stagestars[0]<9)
				StageSelect.stagestars[0] =StageSelect.stagenambers+1;

			UnLockText.SetActive(true);
			audiose.pitch=1.4f;
            audiose.PlayOneShot(se01);
			PlayerPrefsX.SetIntArray("Stars",StageSelect.stagestars);

			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

}
