using UnityEngine;

/// <summary>
/// Falls at speed units per second whatever the frame rate, and is removed below y = -4.5.
/// </summary>
public class Award : MonoBehaviour {
	public int type;
	public float speed = 1.5f;

	
	// Update is called once per frame
	void Update () {
		
		transform.Translate(Vector3.down * Time.deltaTime * speed);
		if (transform.position.y <= -4.5f) {
			Destroy(this.gameObject);
		}
	}
}
