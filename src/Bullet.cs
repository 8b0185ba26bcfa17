/*
 * Moves a bullet up at speed units per second and removes it once it passes y 4.4. When it touches
 * a collider tagged Enemy, it sends that object Behit and destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float speed=10;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {		
		transform.Translate(Vector3.up* speed*Time.deltaTime);
		if (transform.position.y >4.4) {

			Destroy(gameObject);
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Enemy") {
			other.gameObject.SendMessage("Behit");
			
		// Destroy
		
		Destroy(gameObject);

		}
	}
}
