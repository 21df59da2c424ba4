using UnityEngine;

/// <summary>
/// Sets isHitGround while the body touches something, as WheelTool does for the wheels.
/// </summary>
public class HitDetect : MonoBehaviour {
	public bool isHitGround;

	void OnCollisionEnter2D(Collision2D coll)
	{
		isHitGround = true;
	}

	void OnCollisionExit2D(Collision2D coll)
	{
		isHitGround = false;
	}
}
