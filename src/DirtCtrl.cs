/*
 * Dirt particles that follow one wheel, tinted with the road colour. They emit 10 per second only
 * while the car is built, the wheel touches ground, a drive direction is held and that wheel's
 * motor is on.
 */
using UnityEngine;

public class DirtCtrl : MonoBehaviour {
	public ParticleSystem par;
	public WheelTool wheel;
	public LANVOZACar car;
	// Use this for initialization
	void Start () {
		par.Play();
		par.startColor = LevelConfig.SingTon().roadColor;
	}
	
	// Update is called once per frame
	void Update () {
		if(!car.hasCreat)
		{
			return;
		}
		if(this.wheel.isHitGround && car.motoDir != 0 && this.wheel.GetComponent<HingeJoint2D>().useMotor)
		{
			par.emissionRate = 10;
		}
		else
		{
			par.emissionRate = 0;
		}
		transform.position = this.wheel.transform.position;
	}
}
