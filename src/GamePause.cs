using UnityEngine;

/// <summary>
/// Shows and hides the pause dialog for GameMananger. Set in Start, so it must be in the scene
/// before the first Escape.
/// </summary>
public class GamePause : MonoBehaviour {

	public static GamePause _instance;
	public GameObject pauseDlg;

	void Start () {

		_instance = this;
	}

	public void showPauseDlg()
	{
		pauseDlg.SetActive (true);
	}

	public void hidePauseDlg()
	{
		pauseDlg.SetActive (false);
	}
}
