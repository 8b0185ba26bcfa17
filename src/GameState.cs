/*
 * Keeps game-wide values in static fields, so they last across scene loads, and writes part of
 * them through ES2 under fixed string keys. Save writes player health, the purchase flags,
 * shuijingNumber, all twelve mission and boss scores and ClassicScore. Load reads the same keys
 * back in the same order. Fields that Save skips, such as EnergyNumber, CurrentScore and IsPause,
 * start from their initializers on every launch.
 */
using UnityEngine;

public class GameState : MonoBehaviour {

	public static bool isClassicMode = false;
	public static int BossId = 1;			//当前boss关卡编号
	public static int MissionId =1;			//当前小怪关卡编号
	public static int PlayerId = 1;			//当前玩家号
	public static bool ReadyBackScene = true;
	/// <summary>
	/// Keeps this starting value until Load finds a saved shuijingNumber.
	/// </summary>
	public static int shuijingNumber = 1000;
	public static int CurrentShuijing = 0;
	public static int[] NeedshujiNumber = new int[] { 500,1000,2000,4000,8000,16000,32000, 64000,120000,240000,0};
	//玩家飞机是否购买标志
	public static int FirstPlayerFlag = 0;
	public static int SecondPlayerFlag = 0;
	public static int ThirdPlayerFlag = 0;
	//关卡当前最高分数
	public static int[] MissionScore = new int[12];
	//Boss当前最高分数
	public static int[] BossScore = new int[12];
	//经典无限模式最高分数
	public static int ClassicScore = 0;
	/// <summary>
	/// These fields have no initializer, so they start at 0 or false.
	/// </summary>
	public static int TotalScore;
	public static int CurrentScore;
	public static int KillEnemyNumber;
	public static bool IsLive;
	public static bool BossLive;
	public static bool IsPause = false;
	//玩家飞机血量  

	public static int[] PlayerHealth = new int[3]{10,10,10};
	//能量道具
	public static int EnergyNumber = 0;
	//小怪飞机血量
	public static int[] SmallEnemyHealth = new int[]{2,3,4,5, 3,4,5,6, 4,5,6,7};
	/// <summary>
	/// Both arrays hold twelve entries. SmallEnemyHealth rises by 1 inside each group of four, and
	/// each group starts 1 higher (2, 3, 4). Here the step is 2, and each group starts 3 higher (4,
	/// 7, 10).
	/// </summary>
	public static int[] MiddleEnemyHealth = new int[]{4,6,8,10,7,9,11,13,10,12,14,16};
	/// <summary>
	/// The gap between entries grows by 50 each time: 150 - 100 = 50, 250 - 150 = 100, and so on up
	/// to 3400 - 2850 = 550.
	/// </summary>
	public static int[] BossHealth = new int[]{100,150,250,400,600,850,1150,1500,1900,2350,2850,3400};
	public static bool BossChuxian = false;
	public static string LastSceneName = string.Empty;

	public static int iShowAdmobCnt = 0;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	



	/// <summary>
	/// Score keys count from one while indices count from zero, so Mission1Score holds
	/// MissionScore[0]. A key renamed here must also be renamed in Load, or that value and every
	/// later one will not be read back.
	/// </summary>
	public static void Save()
	{
		ES2.Save(PlayerHealth[0], "Player1Health");
		ES2.Save(PlayerHealth[1], "Player2Health");
		ES2.Save(PlayerHealth[2], "Player3Health");

		ES2.Save(FirstPlayerFlag, "FirstPlayerFlag");
		ES2.Save(SecondPlayerFlag, "SecondPlayerFlag");
		ES2.Save(ThirdPlayerFlag, "ThirdPlayerFlag");
		ES2.Save(shuijingNumber, "shuijingNumber");

		ES2.Save(MissionScore[0], "Mission1Score");
		ES2.Save(MissionScore[1], "Mission2Score");
		ES2.Save(MissionScore[2], "Mission3Score");
		ES2.Save(MissionScore[3], "Mission4Score");
		ES2.Save(MissionScore[4], "Mission5Score");
		ES2.Save(MissionScore[5], "Mission6Score");

		ES2.Save(MissionScore[6], "Mission7Score");
		ES2.Save(MissionScore[7], "Mission8Score");
		ES2.Save(MissionScore[8], "Mission9Score");
		ES2.Save(MissionScore[9], "Mission10Score");
		ES2.Save(MissionScore[10], "Mission11Score");
		ES2.Save(MissionScore[11], "Mission12Score");

		ES2.Save(BossScore[0], "Boss1Score");
		ES2.Save(BossScore[1], "Boss2Score");
		ES2.Save(BossScore[2], "Boss3Score");
		ES2.Save(BossScore[3], "Boss4Score");
		ES2.Save(BossScore[4], "Boss5Score");
		ES2.Save(BossScore[5], "Boss6Score");

		ES2.Save(BossScore[6], "Boss7Score");
		ES2.Save(BossScore[7], "Boss8Score");
		ES2.Save(BossScore[8], "Boss9Score");
		ES2.Save(BossScore[9], "Boss10Score");
		ES2.Save(BossScore[10], "Boss11Score");
		ES2.Save(BossScore[11], "Boss12Score");

		ES2.Save(ClassicScore, "ClassicScore");
	}
	/// <summary>
	/// Reads the keys in the order Save writes them and returns at the first key that does not
	/// exist. That field and every later one keep their current values. For example, with no
	/// Mission5Score saved, MissionScore[4] to [11], all BossScore slots and ClassicScore stay
	/// unchanged.
	/// </summary>
	public static void Load()
	{
		// When nothing has been saved, nothing is read and the defaults stay: 10 health for each
		// player, flags at 0 and shuijingNumber at 1000.
		if(!ES2.Exists("Player1Health")) {

			return;
		}
		PlayerHealth[0] = ES2.Load<int> ("Player1Health");

		if(!ES2.Exists("Player2Health")) {
			return;
		}
		PlayerHealth[1] = ES2.Load<int> ("Player2Health");

		if(!ES2.Exists("Player3Health")) {

			return;
		}
		PlayerHealth[2] = ES2.Load<int> ("Player3Health");

		if(!ES2.Exists("FirstPlayerFlag")) {
			return;
		}
		FirstPlayerFlag = ES2.Load<int> ("FirstPlayerFlag");

		if(!ES2.Exists("SecondPlayerFlag")) {
			return;
		}
		SecondPlayerFlag = ES2.Load<int> ("SecondPlayerFlag");

		if(!ES2.Exists("ThirdPlayerFlag")) {
			return;
		}
		ThirdPlayerFlag = ES2.Load<int> ("ThirdPlayerFlag");

		if(!ES2.Exists("shuijingNumber")) {
			return;
		}
		shuijingNumber = ES2.Load<int> ("shuijingNumber");
		if(!ES2.Exists("Mission1Score")) {

			return;
		}
		MissionScore[0] = ES2.Load<int> ("Mission1Score");

		if(!ES2.Exists("Mission2Score")) {

			return;
		}
		MissionScore[1] = ES2.Load<int> ("Mission2Score");

		if(!ES2.Exists("Mission3Score")) {

			return;
		}
		MissionScore[2] = ES2.Load<int> ("Mission3Score");

		if(!ES2.Exists("Mission4Score")) {

			return;
		}
		MissionScore[3] = ES2.Load<int> ("Mission4Score");
		if(!ES2.Exists("Mission5Score")) {

			return;
		}
		MissionScore[4] = ES2.Load<int> ("Mission5Score");
		if(!ES2.Exists("Mission6Score")) {

			return;
		}
		MissionScore[5] = ES2.Load<int> ("Mission6Score");

		if(!ES2.Exists("Mission7Score")) {

			return;
		}
		MissionScore[6] = ES2.Load<int> ("Mission7Score");
		if(!ES2.Exists("Mission8Score")) {

			return;
		}
		MissionScore[7] = ES2.Load<int> ("Mission8Score");

		if(!ES2.Exists("Mission9Score")) {

			return;
		}
		MissionScore[8] = ES2.Load<int> ("Mission9Score");
		if(!ES2.Exists("Mission10Score")) {

			return;
		}
		MissionScore[9] = ES2.Load<int> ("Mission10Score");

		if(!ES2.Exists("Mission11Score")) {

			return;
		}
		MissionScore[10] = ES2.Load<int> ("Mission11Score");

		if(!ES2.Exists("Mission12Score")) {

			return;
		}
		MissionScore[11] = ES2.Load<int> ("Mission12Score");

		if(!ES2.Exists("Boss1Score")) {
			return;
		}
		BossScore[0] = ES2.Load<int> ("Boss1Score");

		if(!ES2.Exists("Boss2Score")) {
			return;
		}
		BossScore[1] = ES2.Load<int> ("Boss2Score");

		if(!ES2.Exists("Boss3Score")) {

			return;
		}
		BossScore[2] = ES2.Load<int> ("Boss3Score");

		if(!ES2.Exists("Boss4Score")) {

			return;
		}
		BossScore[3] = ES2.Load<int> ("Boss4Score");
		if(!ES2.Exists("Boss5Score")) {

			return;
		}
		BossScore[4] = ES2.Load<int> ("Boss5Score");
		if(!ES2.Exists("Boss6Score")) {

			return;
		}
		BossScore[5] = ES2.Load<int> ("Boss6Score");
		if(!ES2.Exists("Boss7Score")) {

			return;
		}
		BossScore[6] = ES2.Load<int> ("Boss7Score");
		if(!ES2.Exists("Boss8Score")) {

			return;
		}
		BossScore[7] = ES2.Load<int> ("Boss8Score");
		if(!ES2.Exists("Boss9Score")) {

			return;
		}
		BossScore[8] = ES2.Load<int> ("Boss9Score");

		if(!ES2.Exists("Boss10Score")) {
			return;
		}
		BossScore[9] = ES2.Load<int> ("Boss10Score");

		if(!ES2.Exists("Boss11Score")) {
			return;
		}
		BossScore[10] = ES2.Load<int> ("Boss11Score");

		if(!ES2.Exists("Boss12Score")) {

			return;
		}
		BossScore[11] = ES2.Load<int> ("Boss12Score");

		if(!ES2.Exists("ClassicScore")) {

			return;
		}
		// This is the last key in the chain. A new saved value needs its Exists check added after
		// this one and its ES2.Save call added in Save.
		ClassicScore = ES2.Load<int> ("ClassicScore");
	}
}
