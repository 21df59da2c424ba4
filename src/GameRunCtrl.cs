using UnityEngine;

/// <summary>
/// Runs a level: hands the picked car's upgrades to the car, banks the coins and shows flips.
/// </summary>
public class GameRunCtrl : MonoBehaviour {
	private static GameRunCtrl sington;
	public CarCtrl carCtrl;
	public AcrionShowInfo showInfo;

	public static GameRunCtrl SingTon()
	{
		return sington;
	}

	void Awake()
	{
		sington = this;
		// Awake runs before CarCtrl.Start builds the car. Levels count from 1; the tables from 0.
		CarData car = Main.Sington().nowCar;
		if(car != null)
		{
			carCtrl.wheelFriction = car.tires[car.tiresData - 1].value;
			carCtrl.wheelDamping = car.suspension[car.suspensionData - 1].value;
			carCtrl.maxMotoForce = car.engine[car.engineData - 1].value;
			carCtrl.motoSpeed = car.gearbox[car.gearboxData - 1].value;
		}
	}

	public void AddCoins(int money)
	{
		Main.Sington().ChangeCoin(money);
	}

	void Update()
	{
		// Each full turn either way is shown once and taken off the angle.
		LANVOZACar car = carCtrl.cartrl;
		if(car.angle >= 360)
		{
			car.angle -= 360;
			showInfo.Show("BACK FLIP");
		}
		if(car.angle <= -360)
		{
			car.angle += 360;
			showInfo.Show("FRONT FLIP");
		}
	}
}
