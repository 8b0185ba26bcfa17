/*
 * Runs the fourth boss: after descending to y 2.25 it loops an 18-second cycle of three 6-second
 * phases taken from mTime. Seconds 0–6 show three TishiPrefab markers and then a timed trio of
 * BossBullet[2], seconds 6–12 fire aimed BossBullet[1] volleys at RealPlayer1, and seconds 12–18
 * patrol sideways while firing BossBullet[0]. OnTriggerEnter and healthDamage drain BossHealth. At
 * zero, Explode removes the tracked markers and bullets, adds a larger score and ShuiJing reward
 * to GameState and scatters ShuiJingPrefab items.
 */
using UnityEngine;
using System.Collections;

public class Boss4Contr : MonoBehaviour
{
	Transform mTransform;//根对象的tranfrom赋值给mTransform
	public GameObject BossExplodePrefab;
	public GameObject ShuiJingPrefab;
	public  int BossHealth = 0;
	GameObject getPlayer;
	//Bullet1 Bullet2  小红点 拦截 全体
	public GameObject[] BossBullet;
	public float Speedpre = 3.0f;
	/// <summary>
	/// Wraps at 18; (int)mTime / 6 selects the phase.
	/// </summary>
	public float mTime = 0;//记录时间
	/// <summary>
	/// A single cooldown timer shared by cases 1 and 2, so leftover time carries across the phase
	/// change.
	/// </summary>
	float mTime2 = 0;//记录子弹射击的cd时间

	//左右方向
	private float xunHuanSpeed = 2.0f;
	public bool shoot = true;
	private int right = 1;//1代表右，2代表左

	//bullet3
	public GameObject TishiPrefab;
	/// <summary>
	/// Timers for phase 0: tishiTime starts when the markers appear, and Bullet3Time starts once
	/// tishiTime reaches 2.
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
	/// Cooldown spaces the patrol shots 0.5 seconds apart, and Cooldown2 spaces the aimed volleys
	/// 0.4 seconds apart.
	/// </summary>
	float Cooldown = 0.5f;//发射子弹间隔
	float Cooldown2 = 0.4f;
	/// <summary>
	/// These flags limit phase 0 to one marker set and one bullet trio per cycle until the wrap at
	/// 18 resets them.
	/// </summary>
	bool tishiOnce = true;
	bool Bullet3Once = true;
	float angle;
	float angle1;
	float angle2;

	void Start()
	{
		mTransform = transform;
		//如果返回前一个场景，那么boss的血量就是全血
		if (GameState.ReadyBackScene) {
			BossHealth = GameState.BossHealth [3];
		} else {//反之boss的血量就是全血的一半
			// Integer half: a stored value of 301 gives 150.
			BossHealth = GameState.BossHealth [3] / 2;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		// Either tag removes 1 health per trigger entry.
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
		// Turning off the collider blocks repeat hits during the 0.8-second delay, so the rewards
		// are granted once.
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
		GameState.CurrentScore += 4000;
		GameState.CurrentShuijing += 800;
		GameState.KillEnemyNumber++;//拦截能量条
		// 36 drops in a 6 by 6 grid spaced 0.4 apart, covering +0 to +2.0 from the boss in x and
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
			// No attack or timer runs until the boss has moved down to y 2.25.
			if (mTransform.position.y > 2.25f) {
				mTransform.Translate (Vector3.down *  Speedpre * Time.deltaTime);
			} else {
				if (shoot == true) {
					// When mTime crosses 18, that frame computes 18 / 6 = 3 and runs no case; the
					// following frame restarts at 0 with phase 0 state cleared.
					if (mTime >= 18) {
						mTime = 0;
						tishiOnce = true;
						Bullet3Once = true;
						tishiTime = 0;
						Bullet3Time = 0;
					} else {
						mTime += Time.deltaTime;
					}

					// Integer division of the truncated time: for example, mTime 7.9 gives 7 / 6 =
					// 1, which is the aimed phase.
					switch ((int)mTime / 6) {
					case 2:
						{
							// The boss reverses direction at x = ±1.46 and starts moving toward
							// +x.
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
								// Shots leave 0.6 right of and 0.2 below the boss centre. The root
								// is discarded after DetachChildren frees its children.
								var T = (GameObject)Instantiate (BossBullet [0] , mTransform.position + new Vector3 (0.6f, -0.2f, 0), 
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
								// Degrees from atan of the boss-to-player slope, turned into a z
								// rotation. Example: with the boss at (0, 2.25) and the player at
								// (-1, 0), atan(2.25) = 66.04, so angle = -90 + 66.04 = -23.96.
								angle = 57.29578f * Mathf.Atan ((transform.position.y - p.position.y) / (transform.position.x - p.position.x));
								if (angle < 0) {
									angle = 90 - Mathf.Abs (angle);
								} else {
									angle = -90 + Mathf.Abs (angle);
								}
								Quaternion q = Quaternion.identity;
								q.eulerAngles = new Vector3 (0, 0, angle);

								// The same calculation, taken from 0.5 left (angle1) and 0.5 right
								// (angle2) of the boss, aims the two side shots.
								angle1 = 57.29578f * Mathf.Atan ((transform.position.y - p.position.y) / (transform.position.x-0.5f - p.position.x));
								if (angle1 < 0) {
									angle1 = 90 - Mathf.Abs (angle1);
								} else {
									angle1 = -90 + Mathf.Abs (angle1);
								}
								Quaternion q1 = Quaternion.identity;
								q1.eulerAngles = new Vector3 (0, 0, angle1);

								angle2 = 57.29578f * Mathf.Atan ((transform.position.y - p.position.y) / (transform.position.x+0.5f - p.position.x));
								if (angle2 < 0) {
									angle2 = 90 - Mathf.Abs (angle2); 
								} else {
									angle2 = -90 + Mathf.Abs (angle2);
								}
								Quaternion q2 = Quaternion.identity;
								q2.eulerAngles = new Vector3 (0, 0, angle2);

								if (mTime2 >= Cooldown2) {
									// This volley spawns its three shots at z 0, 0.5 apart.
									var T = (GameObject)Instantiate (BossBullet [1], mTransform.position + new Vector3 (0, 0, 0), q);
									T.transform.DetachChildren();
									Destroy (T);
									var T1 = (GameObject)Instantiate (BossBullet [1], mTransform.position + new Vector3 (-0.5f, 0, 0), q1);
									T1.transform.DetachChildren();
									Destroy (T1);
									var T2 = (GameObject)Instantiate (BossBullet [1], mTransform.position + new Vector3 (0.5f, 0, 0), q2);
									T2.transform.DetachChildren();
									Destroy (T2);
									mTime2 = 0;
								} else {
									mTime2 += Time.deltaTime;
								}
							}
						}
						break;
					case 0:
						{
							//生成提示(这个特殊，需要生成三个提示)
							if (tishiOnce) {
								// Three warning markers are spawned on the first phase 0 frame of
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
							// After 2 seconds the markers go and three BossBullet[2] objects are
							// placed 3.55 to 3.75 below the boss.
							if (tishiTime >= 2) {
								Destroy (tishiGa);
								Destroy (tishiGa1);
								Destroy (tishiGa2);
								//产生子弹
								if (Bullet3Once) {
									//生成三个子弹
									Bullet3ga = Instantiate (BossBullet [2], 
										mTransform.position + new Vector3 (0, -3.55f, -0.1f),
										Quaternion.identity) as GameObject;
									Bullet3ga1 = Instantiate (BossBullet [2], 
										mTransform.position + new Vector3 (-0.59f, -3.75f, -0.1f), 
										Quaternion.identity) as GameObject;
									Bullet3ga2 = Instantiate (BossBullet [2], 
										mTransform.position + new Vector3 (0.59f, -3.75f, -0.1f),
										Quaternion.identity) as GameObject;
									Bullet3Once = false;
								}
								Bullet3Time += Time.deltaTime;

								// The trio is removed 3.8 seconds after spawning, which is 5.8
								// seconds into the phase; the Destroy calls repeat each frame
								// until case 0 ends.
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
