/*
 * Main menu logic that loads the saved GameState when the scene starts. Each menu action starts a
 * coroutine that waits half a second and then loads another scene. The classic path sets a static
 * GameState flag first, and exit waits 0.6 seconds, saves, then quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MainMenuButton:MonoBehaviour
{
	void Start()
	{
		GameState.Load();
	}
	
	void Update()
	{
	}
	
	void jumpClassicMode()
	{
		StartCoroutine(startClassic());
	}
	
	IEnumerator startClassic()
	{
		yield return new WaitForSeconds(0.5f);
		// The flag is set before the scene load so that the next scene sees classic mode.
		GameState.isClassicMode = true;
		Application.LoadLevel("main_2");
	}
	
	void jumpStartSelect()
	{
		StartCoroutine(startLevel());
	}
	
	IEnumerator startLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MissionSelect");
	}
	
	void jumpGameHelp()
	{
		StartCoroutine(helpLevel());
	}
	
	IEnumerator helpLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("GameHelp");
	}
	
	void jumpBossSelect()
	{
		StartCoroutine(bossLevel());
	}
	
	IEnumerator bossLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("BossSelect");
	}
	
	void achievement ()
	{
		StartCoroutine(achieveLevel());
	}

	IEnumerator achieveLevel()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Achievement");
	}


	void Exit()
	{
		StartCoroutine(exitGame());
	}
	
	IEnumerator exitGame()
	{
		yield return new WaitForSeconds(0.6f);
		// Saving comes before Quit so the state is written while the application is still running.
		GameState.Save();
		Application.Quit();
	}
}
