/*
 * Drives a boss that descends into position and then repeats an 18-second attack cycle until its
 * health reaches zero, when it explodes and hands out score and shards. Health comes from
 * GameState at Start, drops by one per player-bullet trigger, and Explode stops firing and cleans
 * up. Update does all movement and firing and stops entirely while the game is paused. Phases run
 * in this order: a sweep with a single stream, then an angled triple volley, then warning markers
 * followed by beams. The side shots and beams use different prefab slots from the centre ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Boss9Contr : MonoBehaviour
	{
		//角色
		Transform mTransform;
		//爆炸prefab
		public GameObject BossExplodePrefab;
		public GameObject ShuiJingPrefab;
		public int BossHealth ;
		public float Speedpre = 3;
		private float xunHuanSpeed = 2;
		public bool shoot = true;
		//boss的子弹form
		public GameObject[] BossBullet;
		/// <summary>
		/// Cycle clock in seconds. Integer division by 6 maps 0–6 s to the sweep, 6–12 s to the
		/// volley and 12–18 s to the markers and beams.
		/// </summary>
		public float mTime = 0;
		/// <summary>
		/// Per-shot timer shared by the sweep and volley phases. It resets only on firing, so time
		/// left over at a phase change counts toward the next shot.
		/// </summary>
		private float mTime2 = 0;
		/// <summary>
		/// 1 means moving toward +x and 2 toward -x. The boss starts with 1, so it sweeps right
		/// first.
		/// </summary>
		private int right = 1;
		private float Cooldown = 0.3f;//cd间隔
		private float Cooldown2 = 0.2f;//cd间隔
		float angle = 0;
		float angle1 = 0;
		float angle2 = 0;
		private GameObject getPlayer;
		//提示
		public GameObject[] TishiPrefab;
		private float tishiTime = 0;
		private bool tishiOnce = true;
		private GameObject tishiGa;
		private GameObject tishiGa1;
		private GameObject tishiGa2;
		//Bullet3
		private GameObject Bullet3ga;
	    private GameObject Bullet3ga1;
	    private GameObject Bullet3ga2;
		private float Bullet3Time = 0;
		private bool Bullet3Once = true;
	
	
	
		// Use this for initialization
		void Start () 
		{
			mTransform = transform;
			// When not returning to the scene, health is half the stored value using integer
			// division, so 101 gives 50.
			if (GameState.ReadyBackScene) 
			 {
				BossHealth = GameState.BossHealth[8];
			 }
	        else
	        {
				BossHealth = GameState.BossHealth[8]/2;
	        }

		}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "PlayerBullet" || other.tag == "LiaoJiBullet") {
			healthDamage (1);
		}


	}

	/// <summary>
	/// Subtracts the damage, and at zero or below the boss explodes.
	/// </summary>
	void healthDamage(int damage){
		BossHealth = BossHealth-damage;
		if (BossHealth <= 0){
			Explode();
		}
	}
	IEnumerator WaitTime(){
    yield return new WaitForSeconds(2f);
	}

	void Explode(){
		shoot=false;
		
		// A disabled collider gets no more trigger contacts, and shoot = false stops the patterns
		// while the boss lingers 0.8 s before removal.
		gameObject.GetComponent<Collider>().enabled = false;

		var explosion = (Instantiate(BossExplodePrefab, mTransform.position,Quaternion.identity)) as GameObject;
        Destroy(explosion, 0.5f);
		Destroy (gameObject,0.8f);
		// Markers and beams are not children of the boss, so they are removed explicitly.
		Destroy(Bullet3ga);
		Destroy(Bullet3ga1);
		Destroy(Bullet3ga2);
		Destroy(tishiGa);
		Destroy(tishiGa1);
		Destroy(tishiGa2);
		GameState.BossLive = false;
		// Worth 9000 score and 1800 shards, plus one kill.
		GameState.CurrentScore =  GameState.CurrentScore + 9000;
		GameState.CurrentShuijing =  GameState.CurrentShuijing + 1800;
		GameState.KillEnemyNumber =  GameState.KillEnemyNumber + 1;
		// A 6 by 6 grid gives 36 shards at 0.4 spacing, spanning 2 units right and up from the
		// boss.
		for(int x=0;x<6;x++){
        for(int y=0;y<6;y++)
        {
         
            Instantiate(ShuiJingPrefab, mTransform.position+new Vector3(x*0.4f,y*0.4f,-0.1f),Quaternion.identity);
            
        }
		}
	}

		// Update is called once per frame
		void Update () 
		{
			if(!GameState.IsPause){
			// The boss enters moving down at Speedpre per second and starts its cycle only once y
			// is at or below 2.25.
			if (mTransform.position.y > 2.25f) 
			 {
				mTransform.Translate(Vector3.down * Speedpre * Time.deltaTime);
		     }
	        else
	        {
				if (shoot) 
				 {
					// Resetting the once-flags and timers lets markers and beams spawn again next
					// cycle. A frame that pushes mTime past 18 gives 3 and fires nothing.
					if (mTime >= 18) {
						mTime = 0;
						tishiOnce = true;
						Bullet3Once = true;
						tishiTime = 0;
						Bullet3Time = 0;
					} else {
						mTime = mTime + Time.deltaTime;
					}
					switch ((int)mTime / 6) {
					case 0:
					// Flips direction at the ±1.46 limits, so the sweep stays within that x range.
					if (mTransform.position.x <= -1.46f) {
					right = 1;
					} else if (mTransform.position.x >= 1.46f) {
					right = 2;
					}
					if (right == 1) {
					mTransform.Translate(new Vector3(1, 0, 0) * xunHuanSpeed * Time.deltaTime);
					} else if (right == 2) {
					mTransform.Translate(new Vector3(-1, 0, 0) * xunHuanSpeed * Time.deltaTime);
					}
					//发射子弹
					if (mTime2 >= Cooldown) {
					var prefab = (Instantiate(BossBullet[0], mTransform.position + new Vector3(0.6f, 0, 0), Quaternion.identity)) as GameObject;
					// Detaching the children before destroying the carrier keeps them in the scene
					// at their spawned positions.
					prefab.transform.DetachChildren();
					Destroy(prefab);

					mTime2 = 0;
					} else {
					mTime2 = mTime2 + Time.deltaTime;
					}
					break;
					case 1:
				// Fires only while the player is alive. Otherwise the phase idles and mTime2 holds
				// its value.
				if (GameState.IsLive) {
					getPlayer = GameObject.FindGameObjectWithTag("RealPlayer1");
					Transform playerPos = getPlayer.transform;
					// Example: with the boss at (0,2) and the player at (2,1), the slope is 1 / -2
					// and atan gives -26.6, which becomes 90 - 26.6 = 63.4. With the player at
					// (-2,1), it gives 26.6, which becomes -63.4.
					angle = 360 / (2 * 3.1415926f) * Mathf.Atan((transform.position.y - playerPos.position.y) / (transform.position.x - playerPos.position.x));
					if (angle < 0) {
					angle = 90 - Mathf.Abs(angle);
					} else {
					angle = -90 + Mathf.Abs(angle);
					}
					Quaternion quaternion = Quaternion.identity;
					quaternion.eulerAngles = new Vector3(0, 0, angle);

					angle1 = 360 / (2 * 3.1415926f) * Mathf.Atan((transform.position.y - playerPos.position.y) / ((transform.position.x - 0.5f) - playerPos.position.x));
					if (angle1 < 0) {
					angle1 = 90 - Mathf.Abs(angle1);
					} else {
					angle1 = -90 + Mathf.Abs(angle1);
					}
					Quaternion quaternion1 = Quaternion.identity;
					quaternion1.eulerAngles = new Vector3(0, 0, angle1);

					angle2 = 360 / (2 * 3.1415926f) * Mathf.Atan((transform.position.y - playerPos.position.y) / ((transform.position.x + 0.5f) - playerPos.position.x));
					if (angle2 < 0) {
					angle2 = 90 - Mathf.Abs(angle2);
					} else {
					angle2 = -90 + Mathf.Abs(angle2);
					}
					Quaternion quaternion2 = Quaternion.identity;
					quaternion2.eulerAngles = new Vector3(0, 0, angle2);

					if (mTime2 >= Cooldown2) {
					// The centre shot uses slot 1 and the side shots slot 2. With the beam slots 3
					// and 4, BossBullet needs at least five entries.
					var prefab = (Instantiate(BossBullet[1], mTransform.position + new Vector3(0, 0, -0.1f), quaternion)) as GameObject;
					prefab.transform.DetachChildren();
					Destroy(prefab);

					var prefab1 = (Instantiate(BossBullet[2], mTransform.position + new Vector3(-0.4f, -0.1f,-0.1f), quaternion1)) as GameObject;
					prefab1.transform.DetachChildren();
					Destroy(prefab1);

					var prefab2 = (Instantiate(BossBullet[2], mTransform.position + new Vector3(0.4f, -0.1f,-0.1f), quaternion2)) as GameObject;
					prefab2.transform.DetachChildren();
					Destroy(prefab2);

					mTime2 = 0;
					} else {
					mTime2 = mTime2 + Time.deltaTime;
					}
				}
					break;
					case 2:
				// Markers spawn once per cycle and stay up for 2 s.
				if (tishiOnce) {
	                   tishiGa = (Instantiate(TishiPrefab[0], mTransform.position+new Vector3(0.01f,0.1f,-0.2f),Quaternion.identity)) as GameObject;
					   tishiGa1 = (Instantiate(TishiPrefab[1], mTransform.position+new Vector3(-0.58f,-0.1f,-0.2f),Quaternion.identity)) as GameObject;
	                   tishiGa2 = (Instantiate(TishiPrefab[1], mTransform.position+new Vector3(0.6f,-0.1f,-0.2f),Quaternion.identity)) as GameObject;
	                   tishiOnce = false;
				}
				tishiTime = tishiTime + Time.deltaTime;
				// After 2 s the markers go and the beams spawn once, 3.45 below the boss: slot 3
				// in the centre, slot 4 at the sides.
				if (tishiTime >= 2) {
					Destroy(tishiGa);
					Destroy(tishiGa1);
					Destroy(tishiGa2);
				if (Bullet3Once) {
					Bullet3ga = (Instantiate(BossBullet[3], mTransform.position + new Vector3(0, -3.45f, -0.1f), Quaternion.identity)) as GameObject;
					  Bullet3ga1 = (Instantiate(BossBullet[4], mTransform.position + new Vector3(-0.59f, -3.45f, -0.1f), Quaternion.identity)) as GameObject;
	                   Bullet3ga2 = (Instantiate(BossBullet[4], mTransform.position + new Vector3(0.59f, -3.45f, -0.1f), Quaternion.identity)) as GameObject;
	                   Bullet3Once = false;
	                
				}
				Bullet3Time = Bullet3Time + Time.deltaTime;
				// Beams are removed 3.8 s after spawning, about 5.8 s into the phase, before the
				// cycle wraps.
				if (Bullet3Time >= 3.8f) {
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
		
		}
	}
