using UnityEngine;

public class HelpBgController : MonoBehaviour
{
	
	Transform mTransform;
	public float Speed;
	/// <summary>
	/// 移动的偏移量
	/// </summary>
	Vector3 mOffset;
	// Use this for initialization
	void Start ()
	{
		mTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//一帧移动的距离，和游戏设备运算速度无关。
		mOffset = Time.deltaTime * Speed * Vector3.left;
		mTransform.Translate(mOffset);
		
		// Past x = -5.6 it jumps to local x = 5.2 (2 × 2.6) with y and z set to 0. The check uses
		// world x but the reset uses local x, so the two agree only when the parent sits at the
		// origin.
		if(mTransform.position.x<-5.6f)//如果超过边界，就回到右边
		{
			mOffset = new Vector3 (2*2.6f,0,0);
			mTransform.localPosition = mOffset;
		}
		
	}
}
