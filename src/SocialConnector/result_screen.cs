//------------------------------------------------------------
// 結果表示スクリプト
//------------------------------------------------------------
//------------------------------------------------------------
// 参照名前空間
//------------------------------------------------------------
using UnityEngine;                      // unity全般
using UnityEngine.UI;                   // uGUI
using System.Collections;               // コルーチンに必要
using System.Collections.Generic;       // リストに必要
using UnityEngine.Advertisements;       // UnityADS
//------------------------------------------------------------
// クラス
//------------------------------------------------------------
namespace SocialConnector {
	/// <summary>
	/// Drives the result screen from one coroutine started in Start: it reveals each tally from
	/// gamemain's static counters with sound and animation, grades the play into stars, and saves
	/// progress and high score on a clear. On a fail it may run the ad countdown before returning
	/// to the menu. The buttons call ButtonClick.
	/// </summary>
	public class result_screen : MonoBehaviour {
	//------------------------------------------------------------
	// 変数定義
	//------------------------------------------------------------
	public Text result_nunber;				// PERFECTの数値
	/// <summary>
	/// Keeps the values already revealed, while result_nunber holds only the newest one; leading
	/// newlines put each value on its row.
	/// </summary>
	public Text result_nunber2;				// GREATの数値
	public Animation resultanim;
	public AudioClip resultse01;
	public AudioClip resultse02;
	public AudioClip resultse03;
	public GameObject Fadeout_obj;			// フェードアウト用オブジェクト
	public GameObject StageClearText;
	public GameObject StageClearEfx;
	public Text ResultStarText;
	public GameObject ResultStar_obj;
	public GameObject AdsButton;
	public GameObject RetryButton;
	public GameObject GotoMenuButton;
	public GameObject AdsBass;
	public GameObject ShareButton;
	public GameObject PauseButton;
	/// <summary>
	/// Set only on the clear path, to 1 to 3, and also read by the share text in MenuWait.
	/// </summary>
	private int starstars;				// 星の数
	/// <summary>
	/// Becomes 1 when the stage-9 slot still holds 0 at the time the stars are saved.
	/// </summary>
	private int farstclear;
	private AudioSource audiose;		// サウンド再生用
	/// <summary>
	/// Base text without the countdown suffix; resultclsubtext is what is actually shown.
	/// </summary>
	private string resultcltext;
	private string resultclsubtext;
	private float hitrate;
	private float hitratea;
	private float hitrateb;
	/// <summary>
	/// Written by ButtonClick and read by MenuWait one frame later.
	/// </summary>
	private int MenuNunbers;
	//------------------------------------------------------------	
	// 初期化
	//------------------------------------------------------------
	void Start () {
		// 表示コルーチン
		StartCoroutine ("Resultscreen01");
		// サウンド参照
		audiose = GetComponent<AudioSource>();
	}
	//------------------------------------------------------------	
	// 表示コルーチン
	//------------------------------------------------------------
	IEnumerator Resultscreen01 () {
		yield return new WaitForSeconds(0.1f);
		// ボタンを消す
		PauseButton.SetActive (false);
		// 結果から判定を計算
		hitratea = gamemain.playernotenumbers;
		hitrateb = gamemain.notenumbers + gamemain.notenumbers2 + gamemain.notenumbers3 
			+ gamemain.missnotenumbers;
		hitrate = hitratea / hitrateb *100f;
		hitrate = Mathf.Floor (hitrate);
		// SE再生
		audiose.pitch = 1.4f;
		// A pitch of 1.4 stays in effect for the tally sounds until it is reset before the RATE
		// sound.
		audiose.PlayOneShot(resultse01);
		
		// UI表示 PERFECT
		yield return new WaitForSeconds(1f);
		// Each tally step moves the previous value into result_nunber2 and writes the new one into
		// result_nunber one row lower. Two newlines put PERFECT on the third row, and GREAT, POOR,
		// COMBO, BONUS and RATE follow.
		result_nunber.text = "\n\n" + gamemain.maxjust;
		// Stopping first makes Play restart the clip even if the previous step's run has not
		// finished.
		resultanim.Stop();
		resultanim.Play("ResultScoreAnimation");
		audiose.PlayOneShot(resultse02);
		// UI表示 GREAT
		yield return new WaitForSeconds(0.6f);
		result_nunber2.text = "\n\n" + gamemain.maxjust;
		result_nunber.text = "\n\n\n" + gamemain.maxgood;
		resultanim.Stop();
		resultanim.Play("ResultScoreAnimation");
		audiose.PlayOneShot(resultse02);
		// UI表示 POOR
		yield return new WaitForSeconds(0.6f);
		result_nunber2.text = "\n\n" + gamemain.maxjust + "\n" 
			+ gamemain.maxgood;
		result_nunber.text = "\n\n\n\n" + gamemain.maxpoor;
		resultanim.Stop();
		resultanim.Play("ResultScoreAnimation");
		audiose.PlayOneShot(resultse02);
		// UI表示 COMBO
		yield return new WaitForSeconds(0.6f);
		result_nunber2.text = "\n\n" + gamemain.maxjust + "\n" 
			+ gamemain.maxgood + "\n" 
			+ gamemain.maxpoor;
		// Six newlines skip a row, matching the blank line before maxcombo in result_nunber2.
		result_nunber.text = "\n\n\n\n\n\n" + gamemain.maxcombo;
		resultanim.Stop();
		resultanim.Play("ResultScoreAnimation");
		audiose.PlayOneShot(resultse02);
		// UI表示 BONUS
		yield return new WaitForSeconds(0.6f);
		result_nunber2.text = "\n\n" + gamemain.maxjust + "\n" 
			+ gamemain.maxgood + "\n" 
			+ gamemain.maxpoor + "\n\n"
			+ gamemain.maxcombo;
		// The bonus is combo times 1000, so a 42 combo adds 42000. It is added to score before the
		// high-score check, so the stored best includes it.
		gamemain.hitbonus = gamemain.maxcombo * 1000;
		gamemain.score = gamemain.score + gamemain.hitbonus;
		result_nunber.text = "\n\n\n\n\n\n\n\n" + gamemain.hitbonus;
		resultanim.Stop();
		resultanim.Play("ResultScoreAnimation");
		audiose.PlayOneShot(resultse02);
		// UI表示 RATE
		yield return new WaitForSeconds(0.6f);
		result_nunber2.text = "\n\n" + gamemain.maxjust + "\n" 
			+ gamemain.maxgood + "\n" 
			+ gamemain.maxpoor + "\n\n"
			+ gamemain.maxcombo + "\n\n"
			+ gamemain.hitbonus;
		result_nunber.text = "\n\n\n\n\n\n\n\n\n" + hitrate + "%";
		resultanim.Stop();
		resultanim.Play("ResultScoreAnimation");
		// SE再生
		audiose.pitch = 1f;
		audiose.PlayOneShot(resultse01);
		
		// UI表示　リザルト反映
		yield return new WaitForSeconds(1f);
		Debug.Log ("Hitrate " + hitrate);
		// 試合成功時の表記 (70％以上でクリア)
		if(hitrate >= 70){
			// 星の数を計算
			starstars = 1;
			// 正解率100％のとき★2つ
			if(hitrate == 100){
				// Because hitrate is floored, two stars need every counted note hit.
				starstars = 2;
				// 全てPERFECTだった時は ★3つ
				if(gamemain.maxjust == gamemain.notenumbers + gamemain.notenumbers2 + gamemain.notenumbers3){
					// Three stars need the PERFECT count to equal the sum of the three note
					// counts; misses are not part of that sum.
					starstars = 3;
					
				}
			}
			// ★の計算
			if((StageSelect.stagestars[StageSelect.stagenambers] <= starstars) || 
				(StageSelect.stagestars[StageSelect.stagenambers] == 10)){
				// The stored stars are replaced only when they are not above the new count, or
				// when the slot holds 10. For example, stored 2 and new 1 keeps 2. The stage-9
				// slot is tested before the save, because saving on stage 9 would make it nonzero
				// and hide a first clear.
				if(StageSelect.stagestars[9] == 0){
					// ステージ10クリフラグ
					farstclear = 1;
				}
				// ☆を保存
                StageSelect.stagestars[StageSelect.stagenambers] = starstars;
			}

			// Only 1 to 3 can occur here, so each case sets the text.
			switch(starstars){
				case 1:
					ResultStarText.text = "★ ☆ ☆";
					break;
				case 2:
					ResultStarText.text = "★ ★ ☆";
					break;
				case 3:
					ResultStarText.text = "★ ★ ★";
					break;
			}
			// ゲーム結果表示開始
			StageClearText.SetActive(true);
			
			// SE再生
			yield return new WaitForSeconds(0.2f);
			audiose.PlayOneShot(resultse03);
			StageClearEfx.SetActive(true);
			
			// UI表示
			yield return new WaitForSeconds(1f);
			ResultStar_obj.SetActive(true);
			audiose.PlayOneShot(resultse02);
			
			// ★保存
			yield return new WaitForSeconds(0.1f);
			// Index 0 of stagestars acts as unlock progress, not a star count. Clearing stage 3
			// with progress 3 raises it to 4; stage 9 and replays of earlier stages leave it
			// unchanged.
			if((StageSelect.stagenambers >= StageSelect.stagestars[0]) && (StageSelect.stagenambers < 9)){
				StageSelect.stagestars[0] = StageSelect.stagenambers + 1;
			}
			yield return new WaitForSeconds(0.1f);
			// Stars and high scores are saved only on a clear; the failure path never writes them.
			// ハイスコア更新
			if(gamemain.score > StageSelect.Hiscore[StageSelect.stagenambers]){
				StageSelect.Hiscore[StageSelect.stagenambers] = gamemain.score;
			}
			// Both arrays are written after every clear, whether or not either value changed.
			PlayerPrefsX.SetIntArray("Stars", StageSelect.stagestars);
			PlayerPrefsX.SetIntArray("scorehi", StageSelect.Hiscore);
			yield return new WaitForSeconds(0.1f);
			// エンディング移行
			if((StageSelect.stagenambers == 9) && (farstclear == 1)){
				// Only a first clear of stage 9 leads to the ending scene, with the share button
				// available for six seconds before the fade.
				ShareButton.SetActive(true);
				yield return new WaitForSeconds(6f);
				Fadeout_obj.SetActive(true);
				yield return new WaitForSeconds(2f);
				Application.LoadLevel("touch-ending");
				// This wait holds the coroutine while the scene load, which destroys this object,
				// takes effect, so the menu buttons below are not reached.
				yield return new WaitForSeconds(5f);
			}
			
			// 遷移ボタンを表示
			GotoMenuButton.SetActive(true);
			// On other clears, the menu and share buttons stay up for ten seconds before the
			// automatic fade to the menu.
			ShareButton.SetActive(true);
			// ゲーム終了からの時間経過
			yield return new WaitForSeconds(10f);
			// 画面遷移
			Fadeout_obj.SetActive(true);
			yield return new WaitForSeconds(2f);
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel ("touch-menu");
			yield return new WaitForSeconds(5f);
 
		} else {
			// 遷移ボタンを表示
			RetryButton.SetActive(true);
			// The ad offer that follows needs the stage to be at or past the unlock progress and
			// below 9, an ad ready, and progress below 9.
			GotoMenuButton.SetActive(true);
			
			// 動画広告表示条件
			if((StageSelect.stagenambers >= StageSelect.stagestars[0]) && 
				(StageSelect.stagenambers < 9) &&
				(Advertisement.IsReady() == true) &&
				(StageSelect.stagestars[0] < 9)){
	        	// 動画広告
	        	// テキスト内容取得
	        	resultcltext = GetComponent<Text> ().text;
				// 言語チェック
				if (Application.systemLanguage == SystemLanguage.Japanese) {
					// 日本語
					resultcltext = resultcltext +  "<size=75>        GAME OVER</size>\n"
					+ "<size=40>                 こうこくをみて つぎのSTAGEへ すすむ →</size>";
					// The two trailing spaces match the length of the " 5" countdown suffix that
					// replaces them.
					resultclsubtext = resultcltext + "  ";
				} else {
					// その他の言語
					resultcltext = resultcltext +  "<size=75>        GAME OVER</size>\n"
					+ "<size=32>                 WATCH VIDEO UNLOCK NEXT STAGE →</size>";
					resultclsubtext = resultcltext + "  ";
				}
				// The message is appended to whatever this object's own Text already shows.
				GetComponent<Text> ().text = resultclsubtext;
				// 広告案内
				AdsBass.SetActive(true);
				audiose.PlayOneShot(resultse01);
				// 少し間を開けてから
			    yield return new WaitForSeconds(1f);
			    // The ad button is visible from here until the countdown reaches 0, about six
			    // seconds.
			    AdsButton.SetActive(true);
				// タイマー 5
				resultclsubtext = resultcltext + " 5";
				GetComponent<Text> ().text = resultclsubtext;
				// This pitch stays set for any later sound in this coroutine.
				audiose.pitch = 1.5f;
				audiose.PlayOneShot(resultse02);
				yield return new WaitForSeconds(1f);
				// タイマー 4
				resultclsubtext = resultcltext + " 4";
				GetComponent<Text> ().text = resultclsubtext;
				yield return new WaitForSeconds(1f);
				// タイマー 3
				resultclsubtext = resultcltext + " 3";
				GetComponent<Text> ().text = resultclsubtext;
				yield return new WaitForSeconds(1f);
				// タイマー 2
				resultclsubtext = resultcltext + " 2";
				GetComponent<Text> ().text = resultclsubtext;
				yield return new WaitForSeconds(1f);
				// タイマー 1
				resultclsubtext = resultcltext + " 1";
				GetComponent<Text> ().text = resultclsubtext;
				yield return new WaitForSeconds(1f);
				// タイマー 0
				resultclsubtext = resultcltext + " 0";
				GetComponent<Text> ().text = resultclsubtext;
				yield return new WaitForSeconds(1f);
				// After the button hides, four more seconds pass before the fade.
				AdsButton.SetActive(false);
				// オート遷移までに4秒
				yield return new WaitForSeconds(4f);
				// 画面遷移
				Fadeout_obj.SetActive(true);
				yield return new WaitForSeconds(2f);
				Application.LoadLevel ("touch-menu");
				// Without the scene load ending the coroutine first, control would fall through to
				// the menu GAME OVER text below.
				yield return new WaitForSeconds(5f);
			}
			// テキスト内容取得
			resultcltext = GetComponent<Text> ().text;
			// This text is shown when no ad is offered; the leading newline separates it from the
			// existing text.
			resultcltext = resultcltext + "\n<size=80>        GAME OVER</size>\n"
			+ "<size=40>              GO TO MENU SCREEN →</size>";
			resultclsubtext = resultcltext + "  ";
			GetComponent<Text> ().text = resultclsubtext;

			audiose.PlayOneShot(resultse01);
			// オート遷移までに5秒
			yield return new WaitForSeconds(5f);
			// 画面遷移
			Fadeout_obj.SetActive(true);
			yield return new WaitForSeconds(2f);
			Application.LoadLevel ("touch-menu");
			// Holds the coroutine until the load replaces the scene.
			yield return new WaitForSeconds(5f);

		}
	
	}
	//------------------------------------------------------------	
	// ボタン入力受け付け
	//------------------------------------------------------------
	public  void ButtonClick (int MenuNunber){
		// The field is set before MenuWait starts because MenuWait reads it after a frame; values
		// other than 1 to 3 only play the sound.
		MenuNunbers = MenuNunber;
		StartCoroutine ("MenuWait");
	}
	//------------------------------------------------------------	
	// ボタン入力後の待機
	//------------------------------------------------------------
	IEnumerator MenuWait () {
		// ショートSE
		audiose.PlayOneShot(resultse02);
		yield return null;
		switch (MenuNunbers){
			case 1:
				// リトライ
				yield return null;
				Fadeout_obj.SetActive(true);
				yield return new WaitForSeconds(2f);
				// Retry reloads the current scene by its name.
				Application.LoadLevel(Application.loadedLevelName);
				break;
			case 2:
				// ステージ選択画面へ
				yield return null;
				Fadeout_obj.SetActive(true);
				yield return new WaitForSeconds(2f);
				Application.LoadLevel("touch-menu");
				break;
			case 3:
				// シェア
				yield return null;
				// Hiding the share button first keeps it out of the screenshot. The paw prints
				// stay visible for the second after the capture request, and the file is shared
				// from persistentDataPath under the same name.
				ShareButton.SetActive(false);
				// ステージ名称作成
				string stagename;
				// Stages below 10 are named by their number; 10 and up become EX plus the offset,
				// so 12 gives EX2.
				if(StageSelect.stagenambers < 10){
					stagename = string.Empty + StageSelect.stagenambers;
				} else {
					stagename = "EX" + (StageSelect.stagenambers - 10);
				}
				// シェアテキスト作成
				string sharetxt;
				// 言語チェック
				if (Application.systemLanguage == SystemLanguage.Japanese) {
					// 日本語
					sharetxt = "ステージ "+stagename+"、★"+starstars
					+ "っ取れたよ！\n#ネコたっちリズム\n"
					+ "簡単リズムゲーム「ネコたっち★リズム！」→";
				} else {
					// その他の言語
					sharetxt = "Stage "+stagename+" Get "+starstars
					+ " Stars!!\n#NekoTouchRhythm\n"
					+ "EasyRhytmGame[NEKO TOUCH RHYTHM!]→";
				}
				// 猫の足跡の表示
				gamemain.PetNekoAshiato.SetActive(true);
				// スクリーンショット撮影
				Application.CaptureScreenshot("image.png"); 
				// 秒数あけてから
				yield return new WaitForSeconds(1f);
				// 猫の足跡の非表示
				gamemain.PetNekoAshiato.SetActive(false);
				// シェア
				string imagePath = Application.persistentDataPath + "/image.png";
				// SocialConnector クラスの Share メソッド
				SocialConnector.Share(sharetxt, 
					"https://play.google.com/store/apps/details?id=com.example.rhythmgame", 
					imagePath
				);
				break;
		} 
	}
	}
}
