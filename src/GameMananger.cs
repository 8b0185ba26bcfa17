/*
 * Holds the running score and kill count, reached by other scripts through the static _instance
 * that Start sets, and toggles pause when Escape is pressed. Pausing sets Time.timeScale to 0,
 * sets gs and GameState.IsPause to the paused state and shows the pause dialog. Continuing
 * reverses all three and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameMananger : MonoBehaviour {

	public Text scoreText;
	public static GameMananger _instance;
	
	public int score=0;
	public int kill;
	public GameStateWechat gs;
	void Start () {

		_instance = this;
		score = 0;
		kill = 0;
	}
	
	void Update () {

		// Escape acts only when gs is Running or Pause; any other value of gs ignores the key.
		if (Input.GetKeyDown (KeyCode.Escape) && GameStateWechat.Running == gs) {

			switchGameState();
			GameStateButton._instance.setToPause();
			
		}else if(Input.GetKeyDown (KeyCode.Escape) && gs == GameStateWechat.Pause){
			
			switchGameState();
			GameStateButton._instance.setToContinue();
			
		}
	}
	public void addScore (int sc)
	{
		score = score + sc;
		scoreText.text = score.ToString ();
	}
	public void addKill(int sc)
	{
		kill = kill + sc;
	}

	public void switchGameState()
	{
		if(GameStateWechat.Running == gs ){
			
			pauseGame();
			
		}else if(gs == GameStateWechat.Pause){
			
			continueGame();
		} 
	}
	
	public void pauseGame()
	{
		Time.timeScale=0;
		gs = GameStateWechat.Pause;
		GameState.IsPause = true;
		GamePause._instance.showPauseDlg();
	}
	
	public void continueGame()
	{
		Time.timeScale=1;
		gs = GameStateWechat.Running;
		GameState.IsPause = false;
		GamePause._instance.hidePauseDlg();
	}
	
	public bool isPause()
	{
		if (gs == GameStateWechat.Pause) {
			return true;
			
		}
		return false;
	}

	void OnGUI()
	{
	}
}
