using UnityEngine;
using System.Collections;

public class BackMainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Waits 0.5 s on scaled time, so while Time.timeScale is 0 the menu never loads.
	/// </summary>
	void backMainMenu()
	{
		StartCoroutine (backLevel());
	}
	IEnumerator backLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}
}
