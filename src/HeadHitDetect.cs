using UnityEngine;

/// <summary>
/// The driver's head. Its first hit ends the run: the car breaks apart, the camera frames the
/// head, and after a pause the game goes back to the select screen.
/// </summary>
public class HeadHitDetect : MonoBehaviour {
	public CarCtrl car;
	public CarCamera carCamera;
	public bool isDead;

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(isDead)
		{
			return;
		}
		isDead = true;
		car.DeadBreak();
		carCamera.GameOverSet(transform);
		ChangeScene.StartChange("SelectScene", 3);
	}
}
