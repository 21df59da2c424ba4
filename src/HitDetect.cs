using UnityEngine;

/// <summary>
/// Sets isHitGround while the body touches something, as WheelTool does for the wheels.
/// </summary>
public class HitDetect : MonoBehaviour {
	public bool isHitGround;
	int contacts;

	void OnCollisionEnter2D(Collision2D coll)
	{
		contacts++;
		isHitGround = true;
	}

	void OnCollisionExit2D(Collision2D coll)
	{
		isHitGround = --contacts > 0;
	}
}
