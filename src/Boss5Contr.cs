/*
 * Runs the fifth boss: it descends to y 2.25, then loops an 18-second cycle whose three 6-second
 * phases are chosen by mTime. Seconds 0–6 patrol sideways with rapid BossBullet[0] fire, and
 * seconds 6–12 fire BossBullet[1] volleys that all share one aim at RealPlayer1. Seconds 12–18
 * show TishiPrefab markers and then a timed trio of BossBullet[2]. Hits drain BossHealth, and
 * Explode clears the tracked objects, adds the largest GameState reward of these bosses and drops
 * ShuiJingPrefab items.
 */
using UnityEngine;
using System.Collections;

public class Boss5Contr : MonoBehaviour
{
	Transform mTransform;//根对象的tranfrom赋值给mTransform
	public GameObject BossExplodePrefab;
	public GameObject ShuiJingPrefab;
	public  int BossHealth = 0;
	GameObject getPlayer;
	//Bullet1 Bullet2 Bullet3 球 拦截 全体
	public GameObject[] BossBullet;
	public float Speedpre = 3.0f;
	/// <summary>
	/// Reset to 0 at 18, so each 6 seconds of it is one phase.
	/// </summary>
	public float mTime = 0;//记录时间
	/// <summary>
	/// Shared by the patrol and aimed phases; not reset between them.
	/// </summary>
	float mTime2 = 0;//记录子弹射击的cd时间

	//左右方向
	private float xunHuanSpeed = 2.0f;
	public bool shoot = true;
	private int right = 1;//1代表右，2代表左

	//bullet3
	public GameObject TishiPrefab;
	/// <summary>
	/// The marker and trio timers run only inside case 2 and are cleared at the 18-second wrap.
	/// </summary>
	float tishiTime = 0;
	GameObject tishiGa;
	GameObject tishiGa1;
	GameObject tishiGa2;
	GameObject Bullet3ga;
	GameObject Bullet3ga1;
	GameObject Bullet3ga2;
	float Bullet3Time = 0;

	/// <summary>
	/// Both phases fire every 0.3 seconds, faster than the pacing used by the other two boss
	/// scripts.
	/// </summary>
	float Cooldown = 0.3f;//发射子弹间隔
	float Cooldown2 = 0.3f;
	/// <summary>
	/// These flags allow one marker set and one trio per cycle.
	/// </summary>
	bool tishiOnce = true;
	bool Bullet3Once = true;
	float angle;

	void Start()
	{
		mTransform = transform;
		//如果返回前一个场景，那么boss的血量就是全血
		if (GameState.ReadyBackScene) {
			BossHealth = GameState.BossHealth [4];
		} else {//反之boss的血量就是全血的一半
			// A stored value of 99 gives 49 here, because the division is integer.
			BossHealth = GameState.BossHealth [4] / 2;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		// Each trigger entry by either tag subtracts 1.
		if (other.tag == "PlayerBullet" || other.tag == "LiaoJiBullet") {
			healthDamage (1);
		}
	}
	void healthDamage(int damage)
	{
		BossHealth -= damage;
		if (BossHealth <= 0) {
			Explode ();
		}
	}

	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds (2);
	}

	void Explode()
	{
		shoot = false;
		// With the collider off, no further hits reach healthDamage while the object waits 0.8
		// seconds, so rewards are granted once.
		gameObject.GetComponent<Collider>().enabled = false;
		GameObject BossExplodeGa = Instantiate (BossExplodePrefab, mTransform.position, Quaternion.identity) as GameObject;
		Destroy (BossExplodeGa, 0.5f);
		Destroy (gameObject,0.8f);
		Destroy (Bullet3ga);
		Destroy (Bullet3ga1);
		Destroy (Bullet3ga2);
		Destroy (tishiGa);
		Destroy (tishiGa1);
		Destroy (tishiGa2);
		GameState.BossLive = false;
		GameState.CurrentScore += 5000;
		GameState.CurrentShuijing += 1000;
		GameState.KillEnemyNumber++;//拦截能量条
		// Spawns 36 pickups spaced 0.4 apart, covering +0 to +2.0 from the boss position in x and
		// y.
		for (int i = 0; i < 6; i++) {
			for (int j = 0; j < 6; j++) {
				Instantiate (ShuiJingPrefab, mTransform.position + new Vector3 (0.4f * i, 0.4f * j, -0.1f), Quaternion.identity);
			}
		}
	}
	void Update()
	{
		if (!GameState.IsPause) {
			// Attacks begin only after the boss has moved down to y 2.25.
			if (mTransform.position.y > 2.25f) {
				mTransform.Translate (Vector3.down *  Speedpre * Time.deltaTime);
			} else {
				if (shoot == true) {
					// The frame on which mTime exceeds 18 gives 3 from the division and skips
					// every case.
					if (mTime >= 18) {
						mTime = 0;
						tishiOnce = true;
						Bullet3Once = true;
						tishiTime = 0;
						Bullet3Time = 0;
					} else {
						mTime += Time.deltaTime;
					}

					// Example: mTime 12.4 gives 12 / 6 = 2, the marker phase.
					switch ((int)mTime / 6) {
					case 0:
						{
							// The boss bounces between x = -1.46 and 1.46, starting toward +x.
							if (mTransform.position.x <= -1.46f) {
								right = 1;
							} else if (mTransform.position.x >= 1.46f) {
								right = 2;
							}
							if (right == 1) {
								mTransform.Translate (new Vector3 (1, 0, 0) * xunHuanSpeed * Time.deltaTime);
							} else if (right == 2) {
								mTransform.Translate (new Vector3 (-1, 0, 0) * xunHuanSpeed * Time.deltaTime);
							}
							if (mTime2 >= Cooldown) {
								// The shot spawns 1.6 to the right of the boss centre. Its
								// children are freed and the root is destroyed.
								var T = (GameObject)Instantiate (BossBullet [0] , mTransform.position + new Vector3 (1.6f, 0, 0), 
									                Quaternion.identity);
								T.transform.DetachChildren();
								Destroy (T);
								mTime2 = 0;
							} else {
								mTime2 += Time.deltaTime;
							}
						}
						break;
					case 1:
						{
							if (GameState.IsLive) {
								getPlayer = GameObject.FindGameObjectWithTag ("RealPlayer1");
								Transform p = getPlayer.transform;
								// Only one angle is computed here, from the boss centre. Example:
								// with the boss at (0, 2.25) and the player at (1, 0), the result
								// is 23.96 degrees.
								angle = 57.29578f * Mathf.Atan ((transform.position.y - p.position.y) / (transform.position.x - p.position.x));
								if (angle < 0) {
									angle = 90 - Mathf.Abs (angle);
								} else {
									angle = -90 + Mathf.Abs (angle);
								}
								Quaternion q = Quaternion.identity;
								q.eulerAngles = new Vector3 (0, 0, angle);

								if (mTime2 >= Cooldown2) {
									// All three shots take the same rotation q, so they travel
									// parallel and are offset only by their 0.4 side spacing.
									var T = (GameObject)Instantiate (BossBullet [1], mTransform.position + new Vector3 (0, 0, -0.1f), q);
									T.transform.DetachChildren();
									Destroy (T);
									var T1 = (GameObject)Instantiate (BossBullet [1], mTransform.position + new Vector3 (-0.4f, -0.1f, -0.1f), q);
									T1.transform.DetachChildren();
									Destroy (T1);
									var T2 = (GameObject)Instantiate (BossBullet [1], mTransform.position + new Vector3 (0.4f, -0.1f, -0.1f), q);
									T2.transform.DetachChildren();
									Destroy (T2);
									mTime2 = 0;
								} else {
									mTime2 += Time.deltaTime;
								}
							}
						}
						break;
					case 2:
						{
							//生成提示(这个特殊，需要生成三个提示)
							if (tishiOnce) {
								// The markers appear on the first frame of case 2, 12 seconds into
								// the cycle.
								tishiGa = Instantiate (TishiPrefab, mTransform.position + new Vector3 (0.01f, 0.1f, -0.2f), 
									Quaternion.identity) as GameObject;
								tishiGa1 = Instantiate (TishiPrefab, mTransform.position + new Vector3 (-0.58f, -0.1f, -0.2f), 
									Quaternion.identity) as GameObject;
								tishiGa2 = Instantiate (TishiPrefab, mTransform.position + new Vector3 (0.6f, -0.1f, -0.2f), 
									Quaternion.identity) as GameObject;
								tishiOnce = false;
							}
							tishiTime += Time.deltaTime;
							// At 14 seconds the markers are destroyed and the trio spawns 3.25 to
							// 3.45 below the boss.
							if (tishiTime >= 2) {
								Destroy (tishiGa);
								Destroy (tishiGa1);
								Destroy (tishiGa2);
								//产生子弹
								if (Bullet3Once) {
									//生成三个子弹
									Bullet3ga = Instantiate (BossBullet [2], 
										mTransform.position + new Vector3 (0, -3.25f, -0.1f),
										Quaternion.identity) as GameObject;
									Bullet3ga1 = Instantiate (BossBullet [2], 
										mTransform.position + new Vector3 (-0.59f, -3.45f, -0.1f), 
										Quaternion.identity) as GameObject;
									Bullet3ga2 = Instantiate (BossBullet [2], 
										mTransform.position + new Vector3 (0.59f, -3.45f, -0.1f),
										Quaternion.identity) as GameObject;
									Bullet3Once = false;
								}
								Bullet3Time += Time.deltaTime;

								// The trio is removed at about 17.8 seconds, and these Destroy
								// calls repeat until mTime wraps.
								if (Bullet3Time >= 3.8f) {
									//删除子弹
									Destroy (Bullet3ga);
									Destroy (Bullet3ga1);
									Destroy (Bullet3ga2);
								}
							}
						}
						break;
					}
				}
			}
		} else {
			return;
		}
	}
}
