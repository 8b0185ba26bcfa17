/*
 * Drives a boss that slides down to y = 2.25 and then repeats an 18-second cycle of three 6-second
 * phases picked from mTime. Phase 0 shows three warning markers for 2 seconds and then places
 * three beam objects, phase 1 sweeps sideways firing straight shots, and phase 2 fires three shots
 * aimed at the player. Player bullet hits reduce BossHealth through healthDamage; at zero, Explode
 * halts the cycle, destroys held markers and beams and credits GameState.
 */
using UnityEngine;
using System;
using System.Collections;

public class Boss11Contr : MonoBehaviour 
{
	private Transform mTransform;
	public float Speedpre = 3f;
	
	public GameObject BossExplodePrefab;
	public GameObject ShuiJingPrefab;
	
	//怪物残血
	public int BossHealth;

	//找到角色
	private GameObject getPlayer;
	public GameObject[] BossBullet;
	/// <summary>
	/// Cycle clock from 0 to 18 seconds; being public, its starting value decides which phase
	/// opens.
	/// </summary>
	public float mTime;
	/// <summary>
	/// Shared by phases 1 and 2 as their 0.3 s fire-rate timer, so its count carries across the
	/// phase change.
	/// </summary>
	private float mTime2;

	private float xunHuanSpeed = 2f;

	public  bool shoot = true;
	/// <summary>
	/// 1 sweeps toward +x, 2 toward -x; flipped at x = ±1.46.
	/// </summary>
	private int right = 1;
	
	private float Cooldown = 0.3f;
	private float Cooldown2 = 0.3f;

	private float angle;
	private float angle1;
	private float angle2;

	public GameObject[] TishiPrefab;
	/// <summary>
	/// Warning and beam timers and flags are per-cycle and reset together when mTime wraps.
	/// </summary>
	private float tishiTime = 0;
	private bool tishiOnce = true;
	private GameObject tishiGa;
	private GameObject tishiGa1;
	private GameObject tishiGa2;
	
	private GameObject Bullet3ga;
	private GameObject Bullet3ga1;
	private GameObject Bullet3ga2;
	private float Bullet3Time = 0;
	private bool Bullet3Once = true;

	void Start () 
	{
		mTransform = transform;
		// Slot 10 of the health table at full value only with ReadyBackScene; otherwise
		// integer-halved, e.g. 401 becomes 200.
		if(GameState.ReadyBackScene)
		{
			BossHealth = GameState.BossHealth[10];
		}
		else
		{
			BossHealth = GameState.BossHealth[10]/2;
		}

	}
	
	//碰撞攻击
	void OnTriggerEnter (Collider other)
	{
		// Each trigger hit from either tag costs exactly 1 health.
		if( (other.tag == "PlayerBullet" || other.tag == "LiaoJiBullet"))
		{
			healthDamage(1);
		}
	}
	
	//伤害伤血
	void healthDamage (int damage)
	{
		BossHealth -= damage;
		if(BossHealth <= 0)
		{
			Explode();
		}
	}
	
	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds(2f);
	}
	
	void Explode()
	{
		shoot = false;
		// Disabling the collider stops further trigger hits during the 0.8 s before the object is
		// removed.
		gameObject.GetComponent<Collider>().enabled = false;
		//爆炸
		
		GameObject ex = Instantiate(BossExplodePrefab,mTransform.position,Quaternion.identity)as GameObject;
		Destroy (ex,0.5f);
		//删除敌人
		Destroy(gameObject,0.8f);
		// These objects are not children of the boss, so each is destroyed explicitly.
		Destroy (Bullet3ga);
		Destroy (Bullet3ga1);
		Destroy (Bullet3ga2);
		Destroy (tishiGa);
		Destroy (tishiGa1);
		Destroy (tishiGa2);
		GameState.BossLive = false;
		GameState.CurrentScore += 11000;
		GameState.CurrentShuijing += 2200;
		GameState.KillEnemyNumber++;
		// Places 36 crystals in a 6 by 6 grid, 0.4 apart, from the boss position to +2.0 in x and
		// y.
		for(int i = 0;i < 6;i++)
		{
			for(int j = 0;j < 6;j++)
			{
				Instantiate(ShuiJingPrefab,mTransform.position + new Vector3(0.4f*i,0.4f*j,-0.1f),Quaternion.identity);
			}
		}

	}


	
	
	// Update is called once per frame
	void Update () 
	{
		if(!GameState.IsPause)
		{
			if(mTransform.position.y > 2.25f)
			{
				mTransform.Translate(Vector3.down * Speedpre *Time.deltaTime);
			}
			else
			{
				if(shoot)
				{
					// Wrapping resets phase 0 state; the frame that crosses 18 gives (int)18.02/6
					// = 3, matching no case.
					if(mTime >= 18f)
					{
						mTime = 0f;
						tishiOnce = true;
						Bullet3Once = true;
						tishiTime = 0;
						Bullet3Time = 0f;
					}
					else
					{
						mTime += Time.deltaTime;
					}
					// The cast runs before dividing: mTime 7.9 gives 7/6 = 1, the sweep phase.
					switch((int)mTime/6)
					{
					case 1:
						if(mTransform.position.x <= - 1.46f)
						{
							right = 1;
						}
						else if(mTransform.position.x >= 1.46f)
						{
							right = 2;
						}
						if(right == 1)
						{
							mTransform.Translate(new Vector3(1f,0,0) * xunHuanSpeed * Time.deltaTime);
						}
						else if(right == 2)
						{
							mTransform.Translate(new Vector3(-1f,0,0) * xunHuanSpeed * Time.deltaTime);
						}
						if(mTime2 >= Cooldown)
						{
							GameObject bullet = Instantiate(BossBullet[0],mTransform.position + new Vector3(-0.1f,0f,0),Quaternion.identity)as GameObject;
							// Children of the spawned prefab are detached into the scene before
							// the parent is destroyed, leaving only them.
							bullet.transform.DetachChildren();
							Destroy (bullet);
							mTime2 = 0f;
						}
						else
						{
							mTime2 += Time.deltaTime;
						}
						break;

					case 2:
						if(GameState.IsLive)
						{
							getPlayer = GameObject.FindGameObjectWithTag("RealPlayer1");
							Transform target = getPlayer.transform;
							// Slope to the player in degrees, mapped to a Z rotation: boss (0,2),
							// player (2,0) gives -45, becomes 45.
							angle = 180 / (float)System.Math.PI * (float)System.Math.Atan((transform.position.y - target.position.y)/(transform.position.x - target.position.x));
							if(angle < 0)
							{
								angle = 90 - System.Math.Abs(angle);
							}
							else
							{
								angle = -90 + System.Math.Abs(angle);
							}
							Quaternion bulletRotation = Quaternion.identity;
							bulletRotation.eulerAngles = new Vector3(0.0f, 0.0f,angle);
							// Side angles are measured from 0.5 left and right of the boss.
							angle1 = 180 / (float)System.Math.PI * (float)System.Math.Atan((transform.position.y - target.position.y)/(transform.position.x - 0.5f - target.position.x));
							if(angle1 < 0)
							{
								angle1 = 90 - System.Math.Abs(angle1);
							}
							else
							{
								angle1 = -90 + System.Math.Abs(angle1);
							}
							Quaternion bulletRotation1 = Quaternion.identity;
							bulletRotation1.eulerAngles = new Vector3(0.0f, 0.0f,angle1);
							angle2 = 180 / (float)System.Math.PI * (float)System.Math.Atan((transform.position.y - target.position.y)/(transform.position.x + 0.5f - target.position.x));
							if(angle2 < 0)
							{
								angle2 = 90 - System.Math.Abs(angle2);
							}
							else
							{
								angle2 = -90 + System.Math.Abs(angle2);
							}
							Quaternion bulletRotation2 = Quaternion.identity;
							bulletRotation2.eulerAngles = new Vector3(0.0f, 0.0f,angle2);
							if(mTime2 >= Cooldown2)
							{
								// All three aimed shots fire together, each from its own prefab
								// slot 1, 2 and 3.
								GameObject bullet1 = Instantiate(BossBullet[1],mTransform.position + new Vector3(0f,0f,-0.1f),bulletRotation)as GameObject;
								bullet1.transform.DetachChildren();
								Destroy (bullet1);
								
								GameObject bullet2 = Instantiate(BossBullet[2],mTransform.position + new Vector3(-0.4f,-0.1f,-0.1f),bulletRotation1)as GameObject;
								bullet2.transform.DetachChildren();
								Destroy (bullet2);
								
								GameObject bullet3 = Instantiate(BossBullet[3],mTransform.position + new Vector3(0.4f,-0.1f,-0.1f),bulletRotation2)as GameObject;
								bullet3.transform.DetachChildren();
								Destroy (bullet3);
								mTime2 = 0f;
							}
							else
							{
								mTime2 += Time.deltaTime;
							}
						}
						break;	
					case 0:
						if(tishiOnce)
						{
							tishiGa = Instantiate(TishiPrefab[1],mTransform.position + new Vector3(0.01f,0.1f,-0.2f),Quaternion.identity)as GameObject;
							tishiGa1 = Instantiate(TishiPrefab[0],mTransform.position + new Vector3(-0.58f,-0.1f,-0.2f),Quaternion.identity)as GameObject;
							tishiGa2 = Instantiate(TishiPrefab[0],mTransform.position + new Vector3(0.6f,-0.1f,-0.2f),Quaternion.identity)as GameObject;
							tishiOnce = false;
						}
						tishiTime += Time.deltaTime;
						// Phase 0 spans 0 to 6 s: markers go at 2 s, beams spawn then and are
						// destroyed when Bullet3Time reaches 3.8 s, about 5.8 s.
						if(tishiTime >= 2f)
						{
							Destroy (tishiGa);
							Destroy (tishiGa1);
							Destroy (tishiGa2);
							if(Bullet3Once)
							{
								Bullet3ga = Instantiate(BossBullet[4],mTransform.position + new Vector3(0f,-3.25f,-0.1f),Quaternion.identity)as GameObject;
								Bullet3ga1 = Instantiate(BossBullet[5],mTransform.position + new Vector3(-0.59f,-3.45f,-0.1f),Quaternion.identity)as GameObject;
								Bullet3ga2 = Instantiate(BossBullet[6],mTransform.position + new Vector3(0.59f,-3.65f,-0.1f),Quaternion.identity)as GameObject;
								Bullet3Once = false;
							}
							Bullet3Time +=  Time.deltaTime;
							if(Bullet3Time >= 3.8f)
							{
								Destroy(Bullet3ga);
								Destroy(Bullet3ga1);
								Destroy(Bullet3ga2);
							}
						}
						break;
					}
				}
			}	
		}
		else
		{
			// While paused, timers and movement are frozen.
			return;
		}
	}
}
