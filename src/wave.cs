/*
 * Grows a ring in step with the music: each change of Music position adds 1/(UnitPerBar+1) to size
 * and snaps sizetime to it. Between changes, sizetime creeps by tempo/240 per second. The scale is
 * Lerp(0, 1.98, sizetime), which is clamped at 1.98, and the object is destroyed after 2.6
 * seconds.
 */
using UnityEngine;

public class wave : MonoBehaviour
{
    private float size;
    private float sizesub;
    private float sizeend;
    private float sizetime;
    private float tempo;
    private int bar;
    private float sizebar;
    void Start()
    {
        bar = Music.CurrentSection.UnitPerBar;
        sizebar = 1f/(bar + 1);
        tempo = (float)Music.CurrentSection.Tempo;
        Destroy(gameObject, 2.6f);
    }

    void Update()
    {
        if (gamemain.PauseFlag == false)
        {
            if (Music.IsJustChanged)
            {
                size += sizebar;
                sizetime = size;
            }
            else
            {
                sizetime = sizetime + tempo / 120 * Time.deltaTime / 2;
            }
            sizesub = Mathf.Lerp(0f, 1.98f, sizetime);
            transform.localScale = new Vector3(sizesub, sizesub, 0f);
        }
    }
}
