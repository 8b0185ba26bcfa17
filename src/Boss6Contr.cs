/*
 * Runs the sixth boss. It moves down until its y reaches 2.25, then repeats an 18-second attack
 * cycle. The expression (int)mTime / 6 splits that cycle into three 6-second phases: aimed triple
 * volleys, a side-to-side sweep with single shots, and a warned attack that places three objects
 * below the boss. Update does all movement and firing, but only while GameState.IsPause is false.
 * Player bullets reach healthDamage through OnTriggerEnter, and healthDamage calls Explode at zero
 * health. Explode stops the cycle, removes what the cycle left in the scene and adds the reward to
 * GameState.
 */
using UnityEngine;
using System.Collections;

public class Boss6Contr : MonoBehaviour {

    /// <summary>
    /// Cached in Start; Update and Explode read it through this field.
    /// </summary>
    private Transform mTransform;
    public GameObject BossExplodePrefab;//BOSS爆炸

    public GameObject ShuiJingPrefab;//水晶预设

    /// <summary>
    /// Overwritten in Start from GameState.BossHealth[5], so any value set in the Inspector is
    /// replaced.
    /// </summary>
    public int BossHealth;//BOSS血量

    public float Speedpre = 3f; //预备状态下的速度

    private GameObject getPlayer;

    public GameObject[] BossBullet;

    /// <summary>
    /// Seconds into the current 18-second cycle. Its whole-second value divided by 6 selects the
    /// phase in Update.
    /// </summary>
    public float mTime = 0f;

    /// <summary>
    /// One fire timer shared by both shooting phases. It is not reset when the phase changes, so
    /// time built up in one phase carries into the other.
    /// </summary>
    private float mTime2 = 0f;

    private float xunHuanSpeed = 2f;//BOSS来回移动速度

    public bool shoot = true;//boss是否进行攻击

    /// <summary>
    /// 1 moves the boss right and 2 moves it left. The sweep phase changes it only at x = -1.46 and
    /// x = 1.46.
    /// </summary>
    private int right = 1;//boss来回移动方式

    /// <summary>
    /// Seconds between single shots in the sweep phase.
    /// </summary>
    private float Cooldown = 0.4f;

    /// <summary>
    /// Seconds between aimed triple volleys.
    /// </summary>
    private float Cooldown2 = 0.3f;

    /// <summary>
    /// Z rotations in degrees for the three aimed shots, recomputed on every frame of the aimed
    /// phase.
    /// </summary>
    private float angle = 0f;
    private float angle1 = 0f;
    private float angle2 = 0f;

    /// <summary>
    /// The markers stay for 2 seconds before the BossBullet[2] objects appear. tishiTime counts
    /// that delay, and tishiOnce makes the three markers spawn only once per cycle.
    /// </summary>
    public GameObject TishiPrefab;
    private float tishiTime;
    private bool tishiOnce = true;
    private GameObject tishiGa;
    private GameObject tishiGa1;
    private GameObject tishiGa2;
    /// <summary>
    /// The BossBullet[2] objects are kept in fields so the phase and Explode can destroy them.
    /// Bullet3Time counts how long they have existed, and Bullet3Once limits spawning to once per
    /// cycle.
    /// </summary>
    private GameObject Bullet3ga;
    private GameObject Bullet3ga1;
    private GameObject Bullet3ga2;
    private float Bullet3Time;
    private bool Bullet3Once = true;

    // Use this for initialization
    void Start () {
        mTransform = transform;
        // When ReadyBackScene is false the boss starts with half the table value, using integer
        // division; for example, 101 becomes 50.
        if (GameState.ReadyBackScene)
        {
            BossHealth = GameState.BossHealth[5];
        }
        else
        {
            BossHealth = GameState.BossHealth[5] / 2;
        }
	}

    void OnTriggerEnter(Collider other)
    {
        
        // Each trigger contact with either player-bullet tag costs exactly 1 health.
        if (other.tag == "PlayerBullet" || other.tag == "LiaoJiBullet")
        {
            healthDamage(1);
        }
    }
    void healthDamage(int damage)
    {
        BossHealth -= damage;
        // When health reaches zero or less, Explode disables the collider, so later bullets no
        // longer cause trigger calls.
        if (BossHealth <= 0)
        {
            Explode();
        }
    }
    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(2);
    }

    void Explode()
    {
        // Clearing shoot stops the attack cycle in Update during the 0.8 seconds before the boss
        // object is destroyed.
        shoot = false;
        gameObject.GetComponent<Collider>().enabled = false;
        GameObject BossExplode = Instantiate(BossExplodePrefab, mTransform.position, Quaternion.identity) as GameObject;//boss爆炸
        Destroy(BossExplode, 0.5f);
        Destroy(gameObject, 0.8f);
        // The markers and attack objects were spawned without a parent, so they would remain after
        // the boss is gone unless they are destroyed here.
        Destroy(Bullet3ga);
        Destroy(Bullet3ga1);
        Destroy(Bullet3ga2);
        Destroy(tishiGa);
        Destroy(tishiGa1);
        Destroy(tishiGa2);
        // The reward is 6000 score and 1200 crystals, and the kill count rises by one.
        GameState.BossLive = false;
        GameState.CurrentScore += 6000;
        GameState.CurrentShuijing += 1200;
        GameState.KillEnemyNumber++;
        // Spawns 36 crystal pickups in a 6 by 6 grid spaced 0.4 apart, starting at the boss
        // position. The grid spans 2.0 units to the right and upward, at a z offset of -0.1.
        for (int jj = 0; jj < 6; jj++)
        {
            for (int kk = 0; kk < 6; kk++)
            {
                Instantiate(ShuiJingPrefab, mTransform.position + new Vector3(0.4f * jj, 0.4f * kk, -0.1f), Quaternion.identity);
            }
        }

    }

    // Update is called once per frame
    void Update () {
        if (GameState.IsPause == false)
        {
            // The boss moves down at Speedpre units per second and starts attacking only once its
            // y is at or below 2.25.
            if (mTransform.position.y > 2.25f)
            {
                mTransform.Translate(Vector3.down * Speedpre * Time.deltaTime);
            }
            else
            {
                //攻击
                if (shoot)
                {
                    // At 18 seconds the cycle restarts. The one-shot flags and timers of the
                    // warned attack are re-armed here, which lets that attack run again in the
                    // next cycle.
                    if (mTime >= 18)
                    {
                        mTime = 0;
                        tishiOnce = true;
                        Bullet3Once = true;
                        tishiTime = 0f;
                        Bullet3Time = 0f;
                    }
                    else
                    {

                        // If this step carries mTime past 18, for example from 17.99 to 18.01, the
                        // phase value on that frame is 3. No case matches 3, so the boss does
                        // nothing until the reset on the next frame.
                        mTime += Time.deltaTime;
                    }
                    // The cast applies to mTime before the division, so this divides whole seconds
                    // as integers. 0–5 seconds gives 0, 6–11 gives 1 and 12–17 gives 2. For
                    // example, mTime 13.7 becomes 13 / 6 = 2.
                    switch ((int)mTime / 6)
                    {
                        case 1:
                            // This is the sweep phase. Between the bounds the boss keeps its last
                            // direction. Translate moves the boss in its local space.
                            if (mTransform.position.x <= -1.46f)
                            {
                                right = 1;
                            }
                            else if (mTransform.position.x >= 1.46f)
                            {
                                right = 2;
                            }
                            if (right == 1)
                            {
                                mTransform.Translate(new Vector3(1, 0, 0) * xunHuanSpeed * Time.deltaTime);
                            }
                            else if (right == 2)
                            {
                                mTransform.Translate(new Vector3(-1, 0, 0) * xunHuanSpeed * Time.deltaTime);
                            }

                            // Fires one BossBullet[0] every 0.4 seconds. The prefab's children are
                            // detached into standalone scene objects, and then the parent object
                            // is destroyed, so only the children remain in play.
                            if (mTime2 >= Cooldown)
                            {
                                GameObject o = (GameObject)Instantiate(BossBullet[0], mTransform.position + new Vector3(0.6f, -0.2f, 0), Quaternion.identity);
                                o.transform.DetachChildren();
                                Destroy(o);
                                mTime2 = 0f;
                            }
                            else
                            {
                                mTime2 += Time.deltaTime;
                            }
                            break;


                        case 0:
                            // The aimed phase runs only while the player is alive. It looks the
                            // player up by tag on every frame.
                            if (GameState.IsLive)
                            {
                                getPlayer = GameObject.FindGameObjectWithTag("RealPlayer1");
                                Transform playerPos = getPlayer.transform;
                                // 57.29578 converts radians to degrees. The atan of dy/dx is
                                // mapped to a Z rotation that turns the world down direction
                                // toward the player. Example: with the boss at (0, 2) and the
                                // player at (1, -2), dy = 4 and dx = -1. atan(-4) is -75.96°, so
                                // angle = 90 - 75.96 = 14.04°. Rotating (0, -1) by 14.04° gives
                                // about (0.24, -0.97), which points along (1, -4). When dx is 0
                                // the atan is ±90°, and both branches then give 0.
                                angle = 57.29578f * Mathf.Atan((gameObject.transform.position.y - playerPos.position.y) / (gameObject.transform.position.x - playerPos.position.x));
                                if (angle < 0)
                                {
                                    angle = 90 - Mathf.Abs(angle);
                                }
                                else
                                {
                                    angle = (-90) + Mathf.Abs(angle);
                                }
                                Quaternion target = Quaternion.identity;
                                target.eulerAngles = new Vector3(0, 0, angle);


                                // Same mapping, but measured from a point 0.5 left of the boss.
                                // angle2 below uses a point 0.5 to the right.
                                angle1 = 57.29578f * Mathf.Atan((gameObject.transform.position.y - playerPos.position.y) / (gameObject.transform.position.x - 0.5f - playerPos.position.x));
                                if (angle1 < 0)
                                {
                                    angle1 = 90 - Mathf.Abs(angle1);
                                }
                                else
                                {
                                    angle1 = (-90) + Mathf.Abs(angle1);
                                }
                                Quaternion target1 = Quaternion.identity;
                                target1.eulerAngles = new Vector3(0, 0, angle1);


                                angle2 = 57.29578f * Mathf.Atan((gameObject.transform.position.y - playerPos.position.y) / (gameObject.transform.position.x + 0.5f - playerPos.position.x));
                                if (angle2 < 0)
                                {
                                    angle2 = 90 - Mathf.Abs(angle2);
                                }
                                else
                                {
                                    angle2 = (-90) + Mathf.Abs(angle2);
                                }
                                Quaternion target2 = Quaternion.identity;
                                target2.eulerAngles = new Vector3(0, 0, angle2);

                                // Every 0.3 seconds, fires three BossBullet[1] at x offsets 0.8,
                                // 0.3 and 1.3, each with its own rotation. Each uses the same
                                // spawn, detach and destroy pattern as the single shots.
                                if (mTime2 >= Cooldown2)
                                {
                                    GameObject o = (GameObject)Instantiate(BossBullet[1], mTransform.position + new Vector3(0.8f, 0f, 0), target);
                                    o.transform.DetachChildren();
                                    Destroy(o);


                                    GameObject o1 = (GameObject)Instantiate(BossBullet[1], mTransform.position + new Vector3(0.3f, 0f, 0), target1);
                                    o1.transform.DetachChildren();
                                    Destroy(o1);


                                    GameObject o2 = (GameObject)Instantiate(BossBullet[1], mTransform.position + new Vector3(1.3f, 0f, 0), target2);
                                    o2.transform.DetachChildren();
                                    Destroy(o2);

                                    mTime2 = 0;
                                }
                                else
                                {
                                    mTime2 += Time.deltaTime;
                                }
                            }
                            break;

                        case 2:
                            // The three markers appear on the first frame of the phase. tishiOnce
                            // stays false until the cycle resets at 18 seconds, so they are not
                            // spawned again.
                            if (tishiOnce)
                            {
                                tishiGa = Instantiate(TishiPrefab, mTransform.position + new Vector3(0.01f, 0.1f, -0.2f), Quaternion.identity) as GameObject;
                                tishiGa1 = Instantiate(TishiPrefab, mTransform.position + new Vector3(-0.58f, -0.1f, -0.2f), Quaternion.identity) as GameObject;
                                tishiGa2 = Instantiate(TishiPrefab, mTransform.position + new Vector3(0.6f, -0.1f, -0.2f), Quaternion.identity) as GameObject;
                                tishiOnce = false;
                            }
                            tishiTime += Time.deltaTime;
                            // After 2 seconds, about 14 seconds into the cycle, the markers are
                            // removed and the three BossBullet[2] objects spawn once, 3.55–3.75
                            // units below the boss. They are placed at the boss position of that
                            // moment and are not parented to the boss. They are destroyed when
                            // Bullet3Time reaches 3.8, about 17.8 seconds into the cycle.
                            if(tishiTime >= 2)
                            {
                                Destroy(tishiGa);
                                Destroy(tishiGa1);
                                Destroy(tishiGa2);

                                if (Bullet3Once)
                                {
                                    Bullet3ga = Instantiate(BossBullet[2], mTransform.position + new Vector3(0, -3.55f, -0.1f), Quaternion.identity) as GameObject;
                                    Bullet3ga1 = Instantiate(BossBullet[2], mTransform.position + new Vector3(-0.59f, -3.75f, -0.1f), Quaternion.identity) as GameObject;
                                    Bullet3ga2 = Instantiate(BossBullet[2], mTransform.position + new Vector3(0.59f, -3.75f, -0.1f), Quaternion.identity) as GameObject;
                                    Bullet3Once = false;
                                }
                                Bullet3Time += Time.deltaTime;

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
    }
}
