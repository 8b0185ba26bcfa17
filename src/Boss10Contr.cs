/*
 * Drives one boss enemy: it slides down until y reaches 2.25, then repeats an 18-second attack
 * cycle of three 6-second phases chosen from mTime. Phase 0 fires three shots aimed at the player,
 * phase 1 sweeps sideways firing straight shots, and phase 2 shows three warning markers for 2
 * seconds and then places three beam objects. Player bullet hits lower BossHealth through
 * healthDamage, and at zero Explode stops the cycle, destroys the markers and beams it holds and
 * adds rewards to GameState.
 */
using UnityEngine;
using System.Collections;

public class Boss10Contr : MonoBehaviour 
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
	/// Cycle clock from 0 to 18 seconds; because it is public, its starting value picks the opening
	/// phase.
	/// </summary>
	public float mTime;
	/// <summary>
	/// Fire-rate timer shared by phases 0 and 1, so its count carries over from one phase into the
	/// next.
	/// </summary>
	private float mTime2;

	private float xunHuanSpeed = 2f;

	public  bool shoot = true;
	/// <summary>
	/// Sweep direction: 1 moves toward +x and 2 toward -x, switched at x = ±1.46.
	/// </summary>
	private int right = 1;
	
	private float Cooldown = 0.3f;
	private float Cooldown2 = 0.3f;

	private float angle;
	private float angle1;
	private float angle2;

	public GameObject[] TishiPrefab;
	/// <summary>
	/// tishiTime, Bullet3Time and both Once flags hold phase 2 progress and are reset when mTime
	/// wraps at 18.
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
		// Full health is slot 9 of the shared table only when ReadyBackScene is set; otherwise
		// integer division halves it, e.g. 301 becomes 150.
		if(GameState.ReadyBackScene)
		{
			BossHealth = GameState.BossHealth[9];
		}
		else
		{
			BossHealth = GameState.BossHealth[9]/2;
		}
	}

	//碰撞攻击
	void OnTriggerEnter (Collider other)
	{
		if( (other.tag == "PlayerBullet"  || other.tag == "LiaoJiBullet"))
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
		// With the collider disabled, no further trigger hits are reported while the object
		// lingers for 0.8 s.
		gameObject.GetComponent<Collider>().enabled = false;
		//爆炸

		GameObject ex = Instantiate(BossExplodePrefab,mTransform.position,Quaternion.identity)as GameObject;
		Destroy (ex,0.5f);
		//删除敌人
		Destroy(gameObject,0.8f);
		// Markers and beams are separate scene objects, not children, so they are destroyed here
		// by reference.
		Destroy (Bullet3ga);
		Destroy (Bullet3ga1);
		Destroy (Bullet3ga2);
		Destroy (tishiGa);
		Destroy (tishiGa1);
		Destroy (tishiGa2);
		GameState.BossLive = false;
		GameState.CurrentScore += 10000;
		GameState.CurrentShuijing += 2000;
		GameState.KillEnemyNumber++;
		// Drops 36 crystals on a 6 by 6 grid spaced 0.4 apart, reaching +2.0 in x and y from the
		// boss.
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
					// The frame that pushes mTime past 18 gives (int)18.01/6 = 3, which matches no
					// case, so nothing runs until the next frame resets it.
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
					// The cast applies before the division: mTime 13.7 gives 13/6 = 2.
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
							// The spawned parent has its children detached into the scene and is
							// then destroyed, so only the children remain.
							GameObject bullet = Instantiate(BossBullet[0],mTransform.position + new Vector3(0.3f,-0.2f,0),Quaternion.identity)as GameObject;
							bullet.transform.DetachChildren();
							Destroy (bullet);
							mTime2 = 0f;
						}
						else
						{
							mTime2 += Time.deltaTime;
						}
						break;
						
					case 0:	
						if(GameState.IsLive)
						{
							getPlayer = GameObject.FindGameObjectWithTag("RealPlayer1");
							Transform target = getPlayer.transform;
							// Turns the slope to the player into a Z rotation: boss (0,2), player
							// (2,0) gives atan(-1) = -45, mapped to 45; player (-2,0) gives 45,
							// mapped to -45.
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
							// Same mapping measured from 0.5 left and right of the boss, so the
							// side shots get their own angles.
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
								GameObject bullet1 = Instantiate(BossBullet[1],mTransform.position + new Vector3(0.1f,0,0),bulletRotation)as GameObject;
								bullet1.transform.DetachChildren();
								Destroy (bullet1);
								
								GameObject bullet2 = Instantiate(BossBullet[2],mTransform.position + new Vector3(-0.4f,0,0),bulletRotation1)as GameObject;
								bullet2.transform.DetachChildren();
								Destroy (bullet2);
								
								GameObject bullet3 = Instantiate(BossBullet[2],mTransform.position + new Vector3(0.6f,0,0),bulletRotation2)as GameObject;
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
					case 2:
						if(tishiOnce)
						{
							tishiGa = Instantiate(TishiPrefab[0],mTransform.position + new Vector3(0.01f,0.1f,-0.2f),Quaternion.identity)as GameObject;
							tishiGa1 = Instantiate(TishiPrefab[1],mTransform.position + new Vector3(-0.58f,-0.1f,-0.2f),Quaternion.identity)as GameObject;
							tishiGa2 = Instantiate(TishiPrefab[1],mTransform.position + new Vector3(0.6f,-0.1f,-0.2f),Quaternion.identity)as GameObject;
							tishiOnce = false;
						}
						tishiTime += Time.deltaTime;
						// Phase 2 starts at 12 s, so beams appear near 14 s and are destroyed when
						// Bullet3Time reaches 3.8 s, near 17.8 s, before the wrap.
						if(tishiTime >= 2f)
						{
							Destroy (tishiGa);
							Destroy (tishiGa1);
							Destroy (tishiGa2);
							if(Bullet3Once)
							{
								Bullet3ga = Instantiate(BossBullet[3],mTransform.position + new Vector3(0f,-3.25f,-0.1f),Quaternion.identity)as GameObject;
								Bullet3ga1 = Instantiate(BossBullet[4],mTransform.position + new Vector3(-0.59f,-3.55f,-0.1f),Quaternion.identity)as GameObject;
								Bullet3ga2 = Instantiate(BossBullet[4],mTransform.position + new Vector3(0.59f,-3.55f,-0.1f),Quaternion.identity)as GameObject;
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
			// While paused, nothing moves and no timer advances.
			return;
		}
	}


}
