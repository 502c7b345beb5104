/*
 * Starts the hit image at a random z rotation, then fades its alpha from 1 toward 0 over fadetime
 * seconds while not paused. Over the same time its scale grows by bigtime each frame, and bigtime
 * itself rises by its own value times deltaTime, so the growth speeds up.
 */
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

public class hit_image_anime01 : MonoBehaviour {
    private Image image;

	private float time;
	public float fadetime;
	public float bigtime;

	float rot;

    void Start() {
		time = fadetime;
        image = GetComponent<Image>();
		rot = Random.Range (0f, 359f);
		this.transform.rotation =  Quaternion.Euler (0, 0, rot);
    }

    // Update is called once per frame
    void Update () {
		if(gamemain.PauseFlag == false){
			time -= Time.deltaTime;
			float alpha = time / fadetime;
			Color temp = image.color;
			temp.a = alpha;
			image.color = temp;
			bigtime = bigtime + bigtime * Time.deltaTime;
			transform.localScale += new Vector3(bigtime, bigtime, 0f) ;
		}
    }
}
