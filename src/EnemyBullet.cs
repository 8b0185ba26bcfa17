/*
 * Moves an enemy projectile along its own down axis each unpaused frame and removes it once it
 * falls below y = -4.6.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

	private Transform mTransform;
     public float Speed = 0.7f;
    public AudioClip PlayerDamage;
    // Use this for initialization
    void Start () {
        mTransform = transform;
    }

    // Update is called once per frame
    void Update () {
		if(!GameState.IsPause){
        mTransform.Translate(Vector3.down * Speed * Time.deltaTime);
        if (mTransform.position.y < -4.6f)
        {
            Destroy(gameObject);
        }
		}
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "RealPlayer1")
        {
            // A player contact plays the hit clip at a fixed world point and removes the bullet
            // 0.2 s later.
            AudioSource.PlayClipAtPoint(PlayerDamage, new Vector3(0, 0, -10));
            Destroy(gameObject, 0.2f);
        }
    }
}
