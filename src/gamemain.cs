/*
 * Runs one three-lane stage against the music clock. Start copies the scene-set fields into
 * statics, zeroes every counter and starts MasterBGM. Each unpaused Update shortens the hit
 * windows; on each new musical unit it opens a window on lanes with a note, spawns a ring a bar
 * ahead of upcoming notes, and shows the result once a bar past the last unit. The pause panel's
 * active state decides when the music pauses or resumes.
 */
using UnityEngine;

public class gamemain : MonoBehaviour {

	public static bool inputplayer;
	public static bool PauseFlag;

	/// <summary>
	/// A note sets its lane to 15, counted down at 60 per second, which gives a 0.25 s window; 0
	/// means closed.
	/// </summary>
	public static float hitflag1;
	public static float hitflag2;
	public static float hitflag3;

	public static int notenumbers;
	public static int notenumbers2;
	public static int notenumbers3;
	public static int dobhit1;
	public static int dobhit2;
	public static int dobhit3;
	public static int wavehit1;
	public static int score;
	public static int comboflag;
	public static int maxcombo;
	public static int maxjust;
	public static int maxgood;
	public static int maxpoor;
	public static int playernotenumbers;
	public static int missnotenumbers;
	public static int hitbonus;

	public static GameObject FxPrefab;
	public static GameObject But01;
	public static GameObject But02;
	public static GameObject But03;
	public static GameObject PetNekoAshiato;

	// シーンで設定する
	public GameObject fxprefab;
	public GameObject but01;
	public GameObject but02;
	public GameObject but03;
	public GameObject petnekoashiato;
	public GameObject waveprefab;		// リング
	public GameObject ResultObj;		// 結果表示
	public GameObject PausePanel;

	// 譜面 1文字が1ユニット '1'でノーツ
	public string notes01;
	public string notes02;
	public string notes03;

	/// <summary>
	/// Index of the last unit of the longest chart: 48 for the example's 49-unit charts.
	/// </summary>
	private int lastunit;

	// Use this for initialization
	void Start () 
		{
		FxPrefab = fxprefab;
		But01 = but01;
		But02 = but02;
		But03 = but03;
		PetNekoAshiato = petnekoashiato;

		// リトライでは静的な値が残るので全て戻す
		hitflag1 = hitflag2 = hitflag3 = 0f;
		notenumbers = notenumbers2 = notenumbers3 = 0;
		dobhit1 = dobhit2 = dobhit3 = 0;
		wavehit1 = score = comboflag = maxcombo = hitbonus = 0;
		maxjust = maxgood = maxpoor = 0;
		playernotenumbers = missnotenumbers = 0;
		PauseFlag = false;
		inputplayer = true;

		lastunit = Mathf.Max(notes01.Length, Mathf.Max(notes02.Length, notes03.Length)) - 1;
		// Music.Play finds MasterBGM by name, so that object must be active when Start runs.
		Music.Play("MasterBGM", "");
		}

	// Update is called once per frame
	void Update () 
		{
		if(PauseFlag == false)
			{
			// 判定の残り時間 (1秒で60)
			hitflag1 = Mathf.Max(hitflag1 - 60f * Time.deltaTime, 0f);
			hitflag2 = Mathf.Max(hitflag2 - 60f * Time.deltaTime, 0f);
			hitflag3 = Mathf.Max(hitflag3 - 60f * Time.deltaTime, 0f);

			if(Music.IsJustChanged)
				{
				// Only the unit reached in this frame is tested. At 8 units per second and 60
				// frames per second, each unit gets a frame of its own.
				int unit = (int)Music.MusicalTime;
				int bar = Music.CurrentSection.UnitPerBar;

				if(IsNote(notes01, unit)){ hitflag1 = 15f; notenumbers++; }
				if(IsNote(notes02, unit)){ hitflag2 = 15f; notenumbers2++; }
				if(IsNote(notes03, unit)){ hitflag3 = 15f; notenumbers3++; }

				// 1小節前にリングを出す
				if(IsNote(notes01, unit + bar)) Instantiate(waveprefab).transform.SetParent(but01.transform, false);
				if(IsNote(notes02, unit + bar)) Instantiate(waveprefab).transform.SetParent(but02.transform, false);
				if(IsNote(notes03, unit + bar)) Instantiate(waveprefab).transform.SetParent(but03.transform, false);

				// 最後のユニットから1小節後に結果表示
				if(inputplayer && unit >= lastunit + bar)
					{
					inputplayer = false;
					ResultObj.SetActive(true);
					}
				}

			dobhit1 = hitflag1 > 0f ? 1 : 0;
			dobhit2 = hitflag2 > 0f ? 1 : 0;
			dobhit3 = hitflag3 > 0f ? 1 : 0;
			if(comboflag > maxcombo) maxcombo = comboflag;
			}

		// ポーズパネル表示中は止める
		if(PauseFlag != PausePanel.activeSelf)
			{
			PauseFlag = PausePanel.activeSelf;
			if(PauseFlag)
				Music.Pause();
			else
				Music.Resume();
			}
		}

	bool IsNote(string notes, int unit)
		{
		// Units past the chart's end count as no note, which lets unit + bar look beyond the last
		// bar.
		return unit < notes.Length && notes[unit] == '1';
		}
}
