using UnityEngine;

public class WheelTool : MonoBehaviour {
	//轮子和悬挂
	public Transform wheel ;
	public Transform suspend ;
	//是否对轮子加速度
	public bool useMotor;
	//是否接触地面
	public bool isHitGround;
	public float friction = 0.5f;
	public float bound = 0.1f;
	public float damping = 1;
	public float frequency = 5;
	public bool hideDebug = true;
	public int dir = 1;
	// Colliders the wheel touches now; the flag clears when the last one is left.
	int contacts;
	/// <summary>
	/// Collision contact alone sets isHitGround.
	/// </summary>
	void Start()
	{
		// Hides the wheel and suspend marker renderers.
		if(hideDebug)
		{
			wheel.gameObject.renderer.enabled = false;
			suspend.gameObject.renderer.enabled = false;
		}

	}
	void OnCollisionEnter2D(Collision2D coll) {
		contacts++;
		isHitGround = true;
	}
	
	/// <summary>
	/// The flag clears only when no contact remains.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll) {
		isHitGround = --contacts > 0;
	}
}
