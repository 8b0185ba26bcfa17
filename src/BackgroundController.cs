using UnityEngine;

public class BackgroundController : MonoBehaviour {
	
	Transform mTransform;
	public float Speed ;
	/// <summary>
	/// 移动的偏移量
	/// </summary>
	Vector3 mOffset;
	void Start()
	{
		mTransform = transform;
	}
	// Update is called once per frame
	void Update () {
		mOffset = Time.deltaTime * Speed * Vector3.up;
		mTransform.Translate(mOffset);
		
		// Past world y = 8.7 it jumps to local y = -17.06, a loop of about 25.76 units that also
		// zeroes x and z. World and local only agree when the parent is at the origin.
		if(mTransform.position.y>8.7f){
			mOffset = new Vector3 (0,-17.06f,0);
			mTransform.localPosition= mOffset;
		}
	}
}
