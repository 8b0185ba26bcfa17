/*
 * Fills a score screen once, when the scene starts, from the static values in GameState, and
 * offers a delayed return to the main menu. set_score_label copies shuijingNumber, the twelve
 * MissionScore and BossScore slots and ClassicScore into the labels. backMainMenu starts
 * backLevel, which waits half a second and then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class AchieveBack : MonoBehaviour {

	/// <summary>
	/// Shows GameState.shuijingNumber, not a sum of the level and boss scores below.
	/// </summary>
	public UILabel totalScore;
	public UILabel Level1Score;
	public UILabel Level2Score;
	public UILabel Level3Score;
	public UILabel Level4Score;
	public UILabel Level5Score;
	public UILabel Level6Score;
	public UILabel Level7Score;
	public UILabel Level8Score;
	public UILabel Level9Score;
	public UILabel Level10Score;
	public UILabel Level11Score;
	public UILabel Level12Score;
	public UILabel Boss1Score;
	public UILabel Boss2Score;
	public UILabel Boss3Score;
	public UILabel Boss4Score;
	public UILabel Boss5Score;
	public UILabel Boss6Score;
	public UILabel Boss7Score;
	public UILabel Boss8Score;
	public UILabel Boss9Score;
	public UILabel Boss10Score;
	public UILabel Boss11Score;
	public UILabel Boss12Score;
	public UILabel ClassicScore;

	/// <summary>
	/// Label names count from one and array indices from zero, so Level1Score shows MissionScore[0]
	/// and Boss12Score shows BossScore[11]. Both arrays have twelve slots, so indices 0 to 11 are
	/// all in range.
	/// </summary>
	void set_score_label()
	{
		totalScore.text = GameState.shuijingNumber.ToString();
		Level1Score.text = GameState.MissionScore[0].ToString();
		Level2Score.text = GameState.MissionScore[1].ToString();
		Level3Score.text = GameState.MissionScore[2].ToString();
		Level4Score.text = GameState.MissionScore[3].ToString();
		Level5Score.text = GameState.MissionScore[4].ToString();
		Level6Score.text = GameState.MissionScore[5].ToString();
		Level7Score.text = GameState.MissionScore[6].ToString();
		Level8Score.text = GameState.MissionScore[7].ToString();
		Level9Score.text = GameState.MissionScore[8].ToString();
		Level10Score.text = GameState.MissionScore[9].ToString();
		Level11Score.text = GameState.MissionScore[10].ToString();
		Level12Score.text = GameState.MissionScore[11].ToString();
		Boss1Score.text= GameState.BossScore[0].ToString();
		Boss2Score.text = GameState.BossScore[1].ToString();
		Boss3Score.text = GameState.BossScore[2].ToString();
		Boss4Score.text = GameState.BossScore[3].ToString();
		Boss5Score.text = GameState.BossScore[4].ToString();
		Boss6Score.text = GameState.BossScore[5].ToString();
		Boss7Score.text = GameState.BossScore[6].ToString();
		Boss8Score.text = GameState.BossScore[7].ToString();
		Boss9Score.text = GameState.BossScore[8].ToString();
		Boss10Score.text = GameState.BossScore[9].ToString();
		Boss11Score.text = GameState.BossScore[10].ToString();
		Boss12Score.text = GameState.BossScore[11].ToString();
		ClassicScore.text = GameState.ClassicScore.ToString();

	}
	/// <summary>
	/// Runs once, so GameState values that change while this scene is open stay hidden until the
	/// scene is loaded again.
	/// </summary>
	void Start () {
		set_score_label();
	}
	
	// Update is called once per frame
	void Update () {

	}


	void backMainMenu()
	{
		StartCoroutine (backLevel());
	}
	IEnumerator backLevel()
	{
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the scene load waits
		// until the time scale is raised.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
}
