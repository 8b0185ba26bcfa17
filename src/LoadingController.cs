/*
 * Shows one random tip prefixed with "Tips:" and loads the MissionMode scene four seconds later.
 */
using UnityEngine;
using System.Collections;

public class LoadingController : MonoBehaviour {
	public UILabel TipsLable;
	int index;
	string[] Tips = new string[]{"每次强化战机生命值加10点!","生命值道具每次加血10点!","每四个关卡是一个难度梯度!","挑战模式只有Boss哟!","战机血量随关卡而升高!","Boss子弹发射时间随关卡缩短!","任务模式随时间战机生成速度加快!","注意自身战机的选择哟!","关卡越高大型战机出现的频率也高!","每过四个关卡会出现新的战机!","灵活走位什么的最重要了!"};

	// Use this for initialization
	void Start () {
		// The upper bound is exclusive, which gives 0 to 10 for the eleven tips; adding a tip
		// means raising the 11 as well.
		index = Random.Range (0, 11);
		TipsLable.text = "Tips:" + Tips [index];
		StartCoroutine (LoadingTime ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator LoadingTime()
	{
		yield return new WaitForSeconds(4);
		Application.LoadLevel("MissionMode");
	}
}
