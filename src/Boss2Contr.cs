/*
 * Runs a boss whose 18-second loop starts with aimed fire. From 0 to 6 seconds it fires a
 * three-shot volley angled at the player, from 6 to 12 seconds it sweeps between x -1.46 and 1.46
 * firing single shots, and from 12 to 18 seconds it warns for 2 seconds and then holds three
 * beams. Incoming player bullets cost one health each, and reaching zero triggers Explode, which
 * ends the loop and pays 2000 score and 400 crystals into GameState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reads BossBullet indices 0 to 2 only: the sweep shot, the aimed shot and the beam.
/// </summary>
public class Boss2Contr : MonoBehaviour
{
    private Transform mTransform;
    public GameObject BossExplodePrefab;
    public GameObject ShuiJingPrefab;
    public float Speedpre = 3f;
    /// <summary>
    /// Set in Start from GameState.BossHealth[1], so any inspector value is replaced.
    /// </summary>
    public int BossHealth = 0;
    private GameObject getPlayer;
    public GameObject[] BossBullet;
    /// <summary>
    /// Public phase clock. Because aimed fire is phase 0, the first volleys come right after the
    /// descent ends.
    /// </summary>
    public float mTime = 0;
    /// <summary>
    /// Shot timer used by both firing phases. On the very first cycle it starts at 0, so the first
    /// volley waits 0.4 seconds.
    /// </summary>
    private float mTime2 = 0;
    private float xunHuanSpeed = 2f;
    private float angle = 0;
    /// <summary>
    /// Per-muzzle angles recomputed on every aimed-phase frame.
    /// </summary>
    private float angle1 = 0;
    private float angle2 = 0;

    public GameObject TishiPrefab;
    private float tishiTime = 0;//提示预警存在时间
    private GameObject tishiGa;
    private GameObject tishiGa1;
    private GameObject tishiGa2;
    private GameObject Bullet3ga;
    private GameObject Bullet3ga1;
    private GameObject Bullet3ga2;
    private float Bullet3Time = 0;//子弹3发射出时间

    public bool shoot = true;
    /// <summary>
    /// Starts at 1, so the first sweep heads toward +x unless the boss is already at or past 1.46.
    /// </summary>
    private int right = 1;
    float Cooldown = 0.4f;
    float Cooldown2 = 0.4f;
    /// <summary>
    /// Cleared after one spawn each and restored only at the 18-second wrap.
    /// </summary>
    private bool tishiOnce = true;
    private bool Bullet3Once = true;

    void Start()
    {
        mTransform = transform;

        // Without ReadyBackScene, health is half the stored value with integer rounding down; for
        // example, 40 gives 20 and 41 also gives 20.
        if (GameState.ReadyBackScene)
            BossHealth = GameState.BossHealth[1];
        else
            BossHealth = GameState.BossHealth[1] / 2;
    }

    /// <summary>
    /// Only the two player bullet tags count, each for one point.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //判断爆炸
        if (other.tag == "PlayerBullet" || other.tag == "LiaoJiBullet")
        {
            healthDamage(1);
        }

    }
    private void healthDamage(int damage)
    {
        BossHealth -= damage;
        // Once health reaches zero or below, the boss explodes on that same hit.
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
        shoot = false;
        // Turning off the collider stops further OnTriggerEnter calls, so the reward is not paid
        // again during the 0.8-second delay.
        gameObject.GetComponent<Collider>().enabled = false;//无法再次碰撞
        Object explosion = Instantiate(BossExplodePrefab, mTransform.position, Quaternion.identity);
        Destroy(explosion, 0.5f);
        Destroy(gameObject, 0.8f);
        // Markers and beams are separate scene objects, so they are cleared here.
        Destroy(Bullet3ga);
        Destroy(Bullet3ga1);
        Destroy(Bullet3ga2);
        Destroy(tishiGa);
        Destroy(tishiGa1);
        Destroy(tishiGa2);
        GameState.BossLive = false;
        GameState.CurrentScore += 2000;
        // Integer division yields 400 crystals for the 2000 score.
        GameState.CurrentShuijing += 2000 / 5;

        GameState.KillEnemyNumber++;

        //产生水晶
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 6; j++)
                Instantiate(ShuiJingPrefab, mTransform.position + new Vector3(0.4f * i, 0.4f * j, -0.1f), Quaternion.identity);

    }

    void Update()
    {
        if (!GameState.IsPause)
        {
            // Descends at Speedpre until it reaches y 2.25. No cycle time passes before then.
            if (mTransform.position.y > 2.25f)
            {
                mTransform.Translate(Vector3.down * Speedpre * Time.deltaTime);
            }
            else
            {
                if (shoot)
                {
                    // On the frame where mTime first crosses 18, the switch gets 3 and does
                    // nothing. The following frame zeroes the clock and timers and re-arms the
                    // warning and beam spawns.
                    if (mTime >= 18)
                    {
                        mTime = 0;
                        tishiOnce = true;
                        Bullet3Once = true;
                        tishiTime = 0;
                        Bullet3Time = 0;
                    }
                    else
                    {
                        mTime += Time.deltaTime;
                    }
                    // The integer cast happens before the division: 11.2 becomes 11, then 1, the
                    // sweep phase.
                    switch ((int)mTime / 6)
                    {
                        case 1://子弹1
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
                            if (mTime2 >= Cooldown)
                            {
                                // The sweep shot comes from a muzzle 0.6 right of and 0.2 below
                                // the boss centre.
                                GameObject bulletObj = (GameObject)Object.Instantiate(BossBullet[0], mTransform.position + new Vector3(0.6f, -0.2f, 0), Quaternion.identity);
                                // Children are unparented so they persist after their container is
                                // destroyed.
                                bulletObj.transform.DetachChildren();
                                Destroy(bulletObj);
                                mTime2 = 0;
                            }
                            else
                            {
                                mTime2 += Time.deltaTime;
                            }
                            break;
                        case 0://子弹2
                            if (GameState.IsLive)
                            {
                                getPlayer = GameObject.FindGameObjectWithTag("RealPlayer1");
                                Transform playerPos = getPlayer.transform;
                                // Angle of the boss-to-player line from vertical, in degrees. A
                                // player directly below gives a zero divisor, atan(+Infinity) is
                                // 90, and the result is 0.
                                angle = 57.29578f * Mathf.Atan((transform.position.y - playerPos.position.y) / (transform.position.x - playerPos.position.x));
                                if (angle < 0)
                                    angle = 90 - Mathf.Abs(angle);
                                else
                                    angle = -90 + Mathf.Abs(angle);
                                Quaternion tempRot = Quaternion.identity;
                                tempRot.eulerAngles = new Vector3(0, 0, angle);
                                // Measured from a point 0.5 left of the boss. With the boss at x
                                // 0, y 2.25 and the player at (1.5, -1.75), atan(4 / -2) is
                                // -63.43, giving 26.57.
                                angle1 = 57.29578f * Mathf.Atan((transform.position.y - playerPos.position.y) / (transform.position.x - 0.5f - playerPos.position.x));
                                if (angle1 < 0)
                                    angle1 = 90 - Mathf.Abs(angle1);
                                else
                                    angle1 = -90 + Mathf.Abs(angle1);
                                Quaternion tempRot1 = Quaternion.identity;//子弹的旋转
                                tempRot1.eulerAngles = new Vector3(0, 0, angle1);

                                // Measured from a point 0.5 right of the boss. It is paired below
                                // with the muzzle at +1.3.
                                angle2 = 57.29578f * Mathf.Atan((transform.position.y - playerPos.position.y) / (transform.position.x + 0.5f - playerPos.position.x));
                                if (angle2 < 0)
                                    angle2 = 90 - Mathf.Abs(angle2);
                                else
                                    angle2 = -90 + Mathf.Abs(angle2);
                                Quaternion tempRot2 = Quaternion.identity;//子弹的旋转
                                tempRot2.eulerAngles = new Vector3(0, 0, angle2);
                                if (mTime2 >= Cooldown2)
                                {
                                    // The three shots come from muzzles at x offsets 0.8, 0.3 and
                                    // 1.3, all right of the boss centre, using the centre,
                                    // left-point and right-point angles.
                                    GameObject bulletObj = (GameObject)Object.Instantiate(BossBullet[1], mTransform.position + new Vector3(0.8f, 0, 0), tempRot);
                                    bulletObj.transform.DetachChildren();
                                    Destroy(bulletObj);
                                    GameObject bulletObj1 = (GameObject)Object.Instantiate(BossBullet[1], mTransform.position + new Vector3(0.3f, 0, 0), tempRot1);
                                    bulletObj1.transform.DetachChildren();
                                    Destroy(bulletObj1);
                                    GameObject bulletObj2 = (GameObject)Object.Instantiate(BossBullet[1], mTransform.position + new Vector3(1.3f, 0, 0), tempRot2);
                                    bulletObj2.transform.DetachChildren();
                                    Destroy(bulletObj2);
                                    mTime2 = 0;
                                }
                                else
                                {
                                    mTime2 += Time.deltaTime;
                                }
                            }

                            break;
                        case 2://子弹3
                            // Three warning markers appear at the start of the phase. The boss
                            // does not move in this phase, so the beams later line up with them.
                            if (tishiOnce)
                            {
                                tishiGa = (GameObject)Object.Instantiate(TishiPrefab, mTransform.position + new Vector3(0.01f, 0.1f, -0.2f), Quaternion.identity);
                                tishiGa1 = (GameObject)Object.Instantiate(TishiPrefab, mTransform.position + new Vector3(-0.58f, -0.1f, -0.2f), Quaternion.identity);
                                tishiGa2 = (GameObject)Object.Instantiate(TishiPrefab, mTransform.position + new Vector3(0.6f, -0.1f, -0.2f), Quaternion.identity);
                                tishiOnce = false;
                            }
                            tishiTime += Time.deltaTime;
                            // The warning lasts 2 seconds of phase time.
                            if (tishiTime >= 2)
                            {
                                Destroy(tishiGa);
                                Destroy(tishiGa1);
                                Destroy(tishiGa2);
                                if (Bullet3Once)
                                {
                                    // All three beams use BossBullet[2]. The centre beam is placed
                                    // 3.55 below the boss and the side beams 3.75 below.
                                    Bullet3ga = (GameObject)Object.Instantiate(BossBullet[2], mTransform.position + new Vector3(0, -3.55f, -0.1f), Quaternion.identity);
                                    Bullet3ga1 = (GameObject)Object.Instantiate(BossBullet[2], mTransform.position + new Vector3(-0.59f, -3.75f, -0.1f), Quaternion.identity);
                                    Bullet3ga2 = (GameObject)Object.Instantiate(BossBullet[2], mTransform.position + new Vector3(0.59f, -3.75f, -0.1f), Quaternion.identity);
                                    Bullet3Once = false;
                                }
                                Bullet3Time += Time.deltaTime;
                                // After 3.8 seconds the beams are removed, about 5.8 seconds into
                                // the 6-second phase and just before the cycle wraps.
                                if (Bullet3Time >= 3.8f)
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
