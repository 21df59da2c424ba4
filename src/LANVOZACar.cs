/*
 * Car physics built at runtime from WheelTool markers. For each wheel, CreatCar gives the collider
 * a new friction material and creates a suspension body. That body slides along the
 * wheel-to-suspension axis and is sprung to the car. The wheel is hinged to it, and motor hinges
 * are collected. Update pushes motor settings only when motoDir changes. FixedUpdate applies tilt
 * torque, tracks the angle, detects ground contact with a short grace period and adds downforce.
 * DestroyCar removes each suspension body, each wheel and the car itself. Update and FixedUpdate
 * do nothing until hasCreat is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class LANVOZACar : MonoBehaviour {
	//车的轮子列表
	public WheelTool[] wheelToolList;
	//电机旋转方向
	public int motoDir;
	//车体角度转动方向
	public int angleDir;
	//是否已经创建完毕
	public bool hasCreat;
	//是否落地
	public bool isHitGround;
	//当前角度
	public float angle;

	public float suspendmass = 0.5f;// suspend质量
	public float motoSpeed = 600;//马达加速度
	public float backmotoSpeed = -600;//马达加速度
	public float maxMotoForce = 10;//马达动力
	public float angleForce = 10;//角度转动动力
	public bool autoCreat;
	public bool dealangle = true;
	public bool addDownForce;
	private List<HingeJoint2D> motoList = new List<HingeJoint2D>();
	private JointMotor2D motovalue;
	/// <summary>
	/// It starts at -1, so a first motoDir of 0 or 1 reaches the motors on the first Update, while
	/// a first -1 waits for a change.
	/// </summary>
	private int oldmotoDir = -1;
	private int hitTime;

	// Use this for initialization
	void Start () {
		if(autoCreat)
		{
			CreatCar();
		}
	}
	
	public void CreatCar()
	{
		hasCreat = true;
		for(int i = 0 ;i < wheelToolList.Length ; i++)
		{
			WheelTool tool = wheelToolList[i];
			//设置摩擦
			PhysicsMaterial2D mat = new PhysicsMaterial2D();
			mat.friction = tool.friction;
			mat.bounciness = tool.bound;
			tool.collider2D.sharedMaterial = mat;
			tool.collider2D.enabled = false;
			tool.collider2D.enabled = true;
			
			// The attach point on the car body is the wheel's world position minus the car's
			// position.
			Vector2 offsetOne = tool.transform.position - transform.position;
			GameObject suspendOne = new GameObject();
			suspendOne.transform.position = tool.transform.position;
			suspendOne.name = tool.name + "_suspend";
			suspendOne.AddComponent<Rigidbody2D>();
			suspendOne.rigidbody2D.mass = suspendmass;
			suspendOne.AddComponent<SliderJoint2D>();
			
			suspendOne.GetComponent<SliderJoint2D>().connectedAnchor = offsetOne;
			suspendOne.GetComponent<SliderJoint2D>().connectedBody = rigidbody2D;
			suspendOne.GetComponent<SliderJoint2D>().useLimits = true;
			// Vector2.Angle is unsigned, so the x test picks the side. For example, a suspend
			// offset of (1,1) gives 45, which becomes 315; (-1,1) stays 45.
			float offsetAngle = Vector2.Angle(new Vector2(0,1),tool.suspend.transform.localPosition );
			if(tool.suspend.transform.localPosition.x > 0)
			{
				offsetAngle = 360 - offsetAngle;
			}
			suspendOne.GetComponent<SliderJoint2D>().angle = offsetAngle;
			JointTranslationLimits2D limit = new JointTranslationLimits2D();
			limit.min = 0;
			// Suspension travel runs from 0 up to the distance between the wheel and suspend
			// markers.
			limit.max = Vector2.Distance(tool.wheel.transform.position,tool.suspend.transform.position);
			suspendOne.GetComponent<SliderJoint2D>().limits = limit;
			
			suspendOne.AddComponent<SpringJoint2D>();
			suspendOne.GetComponent<SpringJoint2D>().connectedBody = rigidbody2D;
			suspendOne.GetComponent<SpringJoint2D>().connectedAnchor = offsetOne;
			suspendOne.GetComponent<SpringJoint2D>().distance = 0;
			suspendOne.GetComponent<SpringJoint2D>().dampingRatio = tool.damping;
			suspendOne.GetComponent<SpringJoint2D>().frequency = tool.frequency;
			
			tool.gameObject.AddComponent<HingeJoint2D>();
			tool.gameObject.GetComponent<HingeJoint2D>().connectedBody = suspendOne.rigidbody2D;
			if(tool.useMotor)
			{
				tool.gameObject.GetComponent<HingeJoint2D>().useMotor = true;
				motoList.Add(tool.gameObject.GetComponent<HingeJoint2D>());
			}
			// Wheels leave the car's hierarchy, so DestroyCar has to destroy them separately.
			tool.transform.parent = transform.parent;
		}
		// Set once here and carried into every SetMoto call, since motovalue is reused.
		motovalue.maxMotorTorque = maxMotoForce;
	}
	
	void SetMoto(JointMotor2D moto)
	{
		for(int i = 0 ; i < motoList.Count;i++)
		{
			// A wheel with dir 3 is driven in every direction. With motoDir 0, wheels of dir 0 or
			// 3 get speed 0 and hold, while all others roll freely with the motor off.
			if(motoList[i].GetComponent<WheelTool>().dir == motoDir || motoList[i].GetComponent<WheelTool>().dir == 3)
			{
				motoList[i].useMotor = true; 
				motoList[i].motor = moto;
			}		
			else
			{
				motoList[i].useMotor = false;
			}
		}
	}

	void MotoDeal()
	{
		//转速给0
		if(motoDir == 0 && oldmotoDir != 0)
		{
			oldmotoDir = 0;
			motovalue.motorSpeed = 0;
			SetMoto(motovalue);
		}
		//正向转
		if(motoDir == 1 && oldmotoDir != 1)
		{
			oldmotoDir = 1;
			motovalue.motorSpeed = motoSpeed;
			SetMoto(motovalue);
		}
		//反向转
		if(motoDir == -1 && oldmotoDir != -1)
		{
			oldmotoDir = -1;
			motovalue.motorSpeed = backmotoSpeed;
			SetMoto(motovalue);
		}
	}
	
	void AngleDeal()
	{
		//顺时针转动
		if(angleDir == 1)
		{
			rigidbody2D.AddTorque(angleForce);
		}
		//逆时针
		if(angleDir == -1)
		{
			rigidbody2D.AddTorque(-angleForce);
		}
		if(dealangle)
		{
			// Integrates angular velocity each physics step into a running angle.
			angle+=rigidbody2D.angularVelocity * Time.deltaTime;
		}
	}

	void HitGroundDetect()
	{
		bool wheelHit = false;
		for(int i = 0 ; i < wheelToolList.Length ; i++)
		{
			if(wheelToolList[i].isHitGround)
			{
				wheelHit = true;
				isHitGround = true;
				hitTime = 0;
				break;
			}
		}
		if(!wheelHit)
		{
			hitTime ++;
			// Counts physics steps without wheel contact. At the default 0.02 s step, 30 steps is
			// about 0.6 s before the car counts as airborne.
			if(hitTime > 30)
			{
				isHitGround = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if(hasCreat)
		{
			MotoDeal();
		}
	}

	void FixedUpdate()
	{
		if(hasCreat)
		{
			AngleDeal();
			HitGroundDetect();
			DealDownForce();
		}
	}

	void DealDownForce()
	{
		if(addDownForce && isHitGround)
		{
			// Pushes along the car's own down axis, which helps keep it pressed to the road while
			// grounded.
			rigidbody2D.AddForce(-transform.up*20);
		}
	}
	
	public void DestroyCar()
	{
		for(int i = 0 ;i < wheelToolList.Length ; i++)
		{
			// The suspension body is reached through the wheel's hinge, so this needs CreatCar to
			// have run.
			Destroy(wheelToolList[i].gameObject.GetComponent<HingeJoint2D>().connectedBody.gameObject);
			Destroy(wheelToolList[i].gameObject);
		}
		Destroy(this.gameObject);
	}
}
