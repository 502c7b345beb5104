/*
 * Same stepped growth as wave, but the scale caps at 1.89, and the tempo/240-per-second creep is
 * added on every unpaused frame, including the frame where a step lands.
 */
using UnityEngine;

public class wave2 : MonoBehaviour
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
            sizetime = sizetime + tempo / 120 * Time.deltaTime / 2;
            sizesub = Mathf.Lerp(0f, 1.89f, sizetime);
            transform.localScale = new Vector3(sizesub, sizesub, 0f);
        }
    }
}
