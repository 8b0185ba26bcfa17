using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	public int life;
	public int score;
	public float speed;
	public EnemyType planeType;

	private Animator anim;
	private bool isHit = false;
	private int hits = 0;
	private bool isDead = true;
		 
	void Start () {
		 
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		//随着分数增加 速度加快
		// The game's score / 100 is integer division, so speed rises in steps.
		// Score 250 gives 1 + 2/10 = 1.2; with speed 3 that is 3.6, truncated to 3.
		double movespd = 1 + (GameMananger._instance.score / 100) / 10d;
		int realSpeed = (int)(movespd * speed);

		transform.Translate (Vector3.down* realSpeed *Time.deltaTime);
		if (transform.position.y <= -5.4) {
			Destroy(this.gameObject);
		}
		// Runs every frame, so once life <= 0 a new Delay starts each frame until the object is
		// gone. isDead keeps the score and kill from being added more than once.
		checkLife();
	}
	/// <summary>
	/// Reached through SendMessage("Behit") from Bullet.
	/// </summary>
	void Behit()
	{
		
		life--;
		hits++;
		isHit = true;
	
	}
	//延时

	IEnumerator Delay(int state)
	{
		if (state == 1) {
			
			anim.SetBool("Dead",true);
			if(isDead){
				isDead = false;
				GameMananger._instance.addScore(score);
				GameMananger._instance.addKill(1);
			}	
			yield return new WaitForSeconds(0.25f);
			isDead = true;
			Destroy(this.gameObject);
		}else if(state == 2){
				// Restarted every frame while alive; only a run that saw the latest hit clears it,
				// so Hited drops about 0.2 s after the latest hit.
				int seen = hits;
				anim.SetBool("Hited",isHit);
				yield return new WaitForSeconds(0.2f);
				if (seen == hits) {
					isHit = false;
				}
			}else if(state ==3){
				
				anim.SetBool("Dead",true);
				yield return new WaitForSeconds(0.42f);
				Destroy(this.gameObject);
				if (isDead) {
					isDead = false;
					GameMananger._instance.addScore(score);
					GameMananger._instance.addKill(1);	
				}
				
			}
	}

	void checkLife()
	{
		
		if (planeType == EnemyType.smallEnemy) {
			
			if (life <= 0 ) {
				StartCoroutine(Delay(1));
			}
		}
		if (planeType == EnemyType.middleEnemy) {
			
			if (life <= 0) {
				StartCoroutine(Delay(1));	
			} else {
				StartCoroutine(Delay(2));
			}
		}
		if (planeType == EnemyType.bigEnemy) {
			if (life <= 0) {
				StartCoroutine(Delay(3));
			} else {
				StartCoroutine(Delay(2));
			}
		}
		
	}

	void Dead()
	{
		
	}
	public void bomb_explode()
	{
		// Any value <= 0 makes the next checkLife start the death path.
		life = -1;
		
	}

}
