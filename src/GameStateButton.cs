using UnityEngine;

/// <summary>
/// The on-screen pause button: pauseButton shows while the game runs, continueButton while it is
/// paused.
/// </summary>
public class GameStateButton : MonoBehaviour {

	public static GameStateButton _instance;
	public GameObject pauseButton;
	public GameObject continueButton;

	void Start () {

		_instance = this;
	}

	public void setToPause()
	{
		pauseButton.SetActive (false);
		continueButton.SetActive (true);
	}

	public void setToContinue()
	{
		pauseButton.SetActive (true);
		continueButton.SetActive (false);
	}
}
