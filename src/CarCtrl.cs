using UnityEngine;

/// <summary>
/// Player input for a LANVOZACar. CreatCar moves the body parts under its own parent, copies the
/// motor and wheel settings onto the car, starts the engine sound and only then has the car build
/// its joints. The wheel friction and damping must be set before that build reads them. Update
/// eases the engine pitch, turns the arrow keys into dir, and maps dir to drive, air tilt and
/// target pitch. DeadBreak destroys every hinge in breakList.
/// </summary>
public class CarCtrl : MonoBehaviour {

	//车
	public LANVOZACar cartrl;
	//车各个部分的列表
	public GameObject[] bodyList;
	//动力
	public float gas = 10;
	//移动方向
	public int dir;
	//车体碰撞系统
	public HitDetect carbody;
	//车头碰撞系统
	public HeadHitDetect head;
	//轮子摩擦
	public float wheelFriction = 1;
	//轮子w弹动
	public float wheelDamping = 0.1f;
	//最大动力
	public float maxGas = 10;
	//转速
	public float motoSpeed = 3000;
	public float maxMotoForce = 10;
	//最大频率
	public float maxpitch = 1.2f;
	//目标频率
	float targetpitch;
	//播放时的声音
	private AudioObject moto;
	//所有转动关节
	public HingeJoint2D[] breakList;
	//是否碰过地面
	public bool isHitGround;
	// Use this for initialization
	void Start () {
	
		CreatCar();
	}
	
	//创建车
	public void CreatCar()
	{
		for(int i = 0 ;i < bodyList.Length ; i++)
		{
			bodyList[i].transform.parent = transform.parent;
		}
		cartrl.motoSpeed = motoSpeed;
		cartrl.maxMotoForce = maxMotoForce;
		// Reverse uses the same speed as forward with the sign flipped.
		cartrl.backmotoSpeed = -motoSpeed;
		gas = maxGas;
		for(int i = 0 ;i < cartrl.wheelToolList.Length ; i++)
		{
			WheelTool wheel = cartrl.wheelToolList[i];
			wheel.damping = wheelDamping;
			wheel.friction = wheelFriction;
		}
		//播放声音
		moto = Main.Sington().PlaySound("moto");
		// targetpitch is still 0 here, so the sound starts at pitch 0 and Update raises it once a
		// key is held.
		moto.pitch = targetpitch;
		cartrl.CreatCar();
	}
	

	
	//破碎 所有轴被破坏
	public void DeadBreak()
	{
	
		for(int i = 0 ;i < breakList.Length ; i++)
		{
			Destroy(breakList[i]);
		}
	}
	
	void HitDetect()
	{
		//地面碰撞检测
		if( carbody.isHitGround || cartrl.isHitGround)
		{
			isHitGround = true;
		}
		else
		{
			isHitGround = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//除法源音频表调
		if(moto != null)
		{
		// Moves a fraction deltaTime of the gap each frame, which is about 1/60 at 60 fps, so the
		// pitch changes gradually.
		moto.pitch = Mathf.Lerp(moto.pitch ,targetpitch , 1 * Time.deltaTime);
		}
		HitDetect();
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			dir = 1;
		}
		// A release clears dir only if it still holds this key's direction, so letting go of right
		// while left is active keeps the car reversing.
		if(Input.GetKeyUp(KeyCode.RightArrow) && dir == 1)
		{
			dir = 0;
		}
		
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			dir = -1;
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow) && dir == -1)
		{
			dir = 0;
		}
		//如果方向键为1 
		if(dir == 1)
		{
			//前进
			cartrl.motoDir = 1;
			targetpitch = maxpitch;
			//在空中前倾
			if(!cartrl.isHitGround)
			{
				// In the air, driving forward sets angleDir -1, which makes LANVOZACar apply
				// negative torque.
				cartrl.angleDir = -1;
			}
			else
			{
				cartrl.angleDir = 0;
			}
		}
		//后退
		if(dir == -1)
		{
			targetpitch = maxpitch;
			cartrl.motoDir = -1;
			//再空中后倾
			if(!cartrl.isHitGround)
			{
				cartrl.angleDir = 1;
			}
			else
			{
				cartrl.angleDir = 0;
			}
		}
		
		//停止
		if(dir == 0)
		{
			targetpitch = 0;
			cartrl.motoDir = 0;
			cartrl.angleDir = 0;
		}
	}
	

}
