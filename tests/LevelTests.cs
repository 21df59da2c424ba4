/*
 * Drives the level1 and CarTest scenes through host commands and reads the game objects' fields
 * after set numbers of 0.02 s frames. It covers the car's build, keys and ground, dust, the camera
 * and its followers, coins, the barrier, the bridge, upgrades, crashes and flips. Most tests start
 * from Level; the rest start at the select screen through ToSelect.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Player
{
	CarCtrl ctrl;
	LANVOZACar car;

	/// <summary>
	/// Loads level1 and runs one frame so its scripts have set up the car, then keeps the CarCtrl
	/// on Car and the LANVOZACar it holds.
	/// </summary>
	void Level()
	{
		Load("level1");
		Do("frames 1");
		ctrl = Get<CarCtrl>("Car");
		car = ctrl.cartrl;
	}

	[Fact]
	public void CarCtrlBuildsTheSprungCar()
	{
		Level();
		Assert.Equal(ctrl.motoSpeed, car.motoSpeed);
		Assert.Equal(-ctrl.motoSpeed, car.backmotoSpeed);
		// The engine sound sits at pitch 0 while no key is held.
		Assert.Equal(0, Get<AudioObject>("moto").pitch);
		WheelTool back = Get<WheelTool>("WheelBack");
		Assert.Equal(ctrl.wheelFriction, back.collider2D.sharedMaterial.friction);
		HingeJoint2D hinge = back.GetComponent<HingeJoint2D>();
		Assert.Equal(ctrl.maxMotoForce, hinge.motor.maxMotorTorque);
		// The chain runs from the wheel hinge to the wheel body's slider to the car body, with a
		// slider limit of 0.5 and a spring that takes CarCtrl's damping.
		SliderJoint2D slider = hinge.connectedBody.GetComponent<SliderJoint2D>();
		Assert.Same(car.rigidbody2D, slider.connectedBody);
		Assert.Equal(0.5f, slider.limits.max, 3);
		Assert.Equal(ctrl.wheelDamping, hinge.connectedBody.GetComponent<SpringJoint2D>().dampingRatio);
		// A CarTest body sets hasCreat on its own after one frame.
		Load("CarTest");
		Do("frames 1");
		Assert.True(Get<LANVOZACar>("Body").hasCreat);
	}

	[Fact]
	public void ArrowKeysDriveTheMatchingWheelsAndTiltInTheAir()
	{
		Level();
		HingeJoint2D back = Get<HingeJoint2D>("WheelBack"), front = Get<HingeJoint2D>("WheelFront");
		// RightArrow drives the front wheel forward and tilts with angleDir -1. LeftArrow drives
		// the back wheel at -motoSpeed, stops the front motor and tilts the other way.
		Do("down RightArrow\nframes 20");
		Assert.Equal(ctrl.motoSpeed, front.motor.motorSpeed);
		Assert.Equal(-1, car.angleDir);
		Assert.True(Get<AudioObject>("moto").pitch > 0);
		Do("down LeftArrow\nup RightArrow");
		Assert.Equal(-ctrl.motoSpeed, back.motor.motorSpeed);
		Assert.False(front.useMotor);
		Assert.Equal(1, car.angleDir);
		// Touching ground clears the tilt to 0, and releasing LeftArrow stops the back motor.
		Do("hit WheelBack Ground 1\nframes 1");
		Assert.Equal(0, car.angleDir);
		Do("up LeftArrow");
		Assert.Equal(0, back.motor.motorSpeed);
		Load("CarTest");
		// In CarTest, DownArrow pressed after UpArrow gives motoDir -1, and RightArrow gives
		// angleDir 1. With both keys up, holding mouse button 0 for one frame gives motoDir 1, and
		// a click brings it back to 0.
		Do("frames 1\ndown UpArrow\ndown DownArrow\nup UpArrow\ndown RightArrow");
		LANVOZACar test = Get<LANVOZACar>("Body");
		Assert.Equal(-1, test.motoDir);
		Assert.Equal(1, test.angleDir);
		Do("up DownArrow");
		Engine.Mouse(0, true);
		Engine.Frame();
		Assert.Equal(1, test.motoDir);
		Do("click");
		Assert.Equal(0, test.motoDir);
	}

	[Fact]
	public void GroundIsSetAtOnceAndClearedAfter31FixedSteps()
	{
		Level();
		// A wheel's hit sets its own flag at once. After two fixed steps of 0.02 s the car is
		// grounded with a y velocity of -0.4.
		Do("hit WheelBack Ground 1");
		Assert.True(Get<WheelTool>("WheelBack").isHitGround);
		Do("frames 2");
		Assert.True(car.isHitGround);
		Assert.Equal(-0.4f, car.rigidbody2D.velocity.y, 3);
		// After the wheel leaves, the car stays grounded through 30 steps and clears on the 31st.
		Do("leave WheelBack Ground\nframes 30");
		Assert.True(car.isHitGround);
		Do("frames 1");
		Assert.False(car.isHitGround);
		float fall = car.rigidbody2D.velocity.y;
		// A hit on Body leaves the falling velocity unchanged but marks ctrl as grounded.
		Do("frames 5\nhit Body Ground 1\nframes 1");
		Assert.Equal(fall, car.rigidbody2D.velocity.y);
		Assert.True(ctrl.isHitGround);
	}

	[Fact]
	public void DustFollowsEachWheelAndShowsOnlyWhenItDrivesOnGround()
	{
		Level();
		ParticleSystem back = Get<ParticleSystem>("WheelBackDust"), front = Get<ParticleSystem>("WheelFrontDust");
		// The dust takes the level's road colour.
		Assert.Equal(LevelConfig.SingTon().roadColor.r, back.startColor.r);
		Do("down RightArrow");
		// Holding the key with no ground gives no dust. Once the back wheel hits ground it emits
		// 10, while the untouched front wheel still emits 0.
		Assert.Equal(0, back.emissionRate);
		Do("hit WheelBack Ground 1\nframes 1");
		Assert.Equal(10, back.emissionRate);
		Assert.Equal(0, front.emissionRate);
		// Moving the back wheel to (5, -2) carries its dust along, and with no key held the
		// emission drops to 0.
		Do("up RightArrow\nmove WheelBack 5 -2\nframes 1");
		Assert.Equal(0, back.emissionRate);
		Assert.Equal(5, back.transform.position.x);
	}

	[Fact]
	public void CameraZoomsWithSpeedAndTheLayersAndFollowersFollow()
	{
		Level();
		CarCamera camera = Get<CarCamera>("Camera");
		// Twenty steps of 0.2 units per 0.02 s frame move Body at 10 units a second, above the
		// speed of 5 checked next; the camera rises while the car is fast.
		Do(string.Join("\n", Enumerable.Range(1, 20).Select(i => "move Body " + i * 0.2f + " 0\nframes 1")));
		Assert.True(camera.speed > 5);
		Assert.True(camera.transform.localPosition.y > 0);
		// After 300 still frames the speed falls under 5, and the camera's local y settles to
		// within 0.01 of 0.
		Do("frames 300");
		Assert.True(camera.speed < 5);
		Assert.InRange(camera.transform.localPosition.y, 0, 0.01f);
		Do("move Body 40 4\nframes 2");
		Transform hills = GameObject.Find("Hills").transform;
		Assert.InRange(hills.localPosition.x, -10, 10);
		Assert.True(hills.localPosition.y < 2);
		Assert.Equal(4, GameObject.Find("Shadow").transform.position.y);
		Vector3 arrow = GameObject.Find("Arrow").transform.rotation * new Vector3(1, 0, 0);
		// Worked: the angle from (45, -1) to (-1, 0) is about 178.73 degrees. Adding 6 gives
		// 184.73, whose cosine, about -0.9966, is the arrow's expected x.
		Assert.Equal(Math.Cos((6 + Vector2.Angle(new Vector2(45, -1), new Vector2(-1, 0))) * Math.PI / 180), arrow.x, 3);
	}

	[Fact]
	public void AWheelTakesACoinOnce()
	{
		Level();
		// Both wheels enter Coin1, but it pays 100 only once. Ground entering Coin2 pays nothing
		// and leaves Coin2 in place.
		Do("enter WheelBack Coin1\nenter WheelFront Coin1\nenter Ground Coin2\nframes 1");
		Assert.Equal(100, Coins);
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal("+100", Get<EasyFontTextMesh>("Coin1Text").Text);
		// Coin1 is gone 40 frames later.
		Do("frames 40");
		Assert.Null(GameObject.Find("Coin1"));
		Assert.NotNull(GameObject.Find("Coin2"));
	}

	[Fact]
	public void AFastHitBreaksTheBarrierOnce()
	{
		Level();
		// A speed-3 hit leaves the barrier hinged. Across the later speed-6 and speed-9 hits, the
		// break sound plays only once.
		Do("hit Barrier Ground 3");
		Assert.NotNull(Get<HingeJoint2D>("Barrier"));
		Do("hit Barrier Ground 6\nframes 50\nhit Barrier Ground 9\nframes 49");
		Assert.Null(Get<HingeJoint2D>("Barrier"));
		// The collider stays on until the 100th frame after the speed-6 hit.
		Assert.True(Get<Collider2D>("Barrier").enabled);
		Do("frames 1");
		Assert.False(Get<Collider2D>("Barrier").enabled);
		Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("audio: play break"));
	}

	[Fact]
	public void TheBridgeChainsStartPlanksEnd()
	{
		Level();
		bridgeMaker bridge = Get<bridgeMaker>("Bridge");
		// Walks from end's hinge through count planks, each hinged to the next, and has to land on
		// start's body.
		Rigidbody2D body = bridge.end.GetComponent<HingeJoint2D>().connectedBody;
		for (int i = 0; i < bridge.count; i++, body = body.GetComponent<HingeJoint2D>().connectedBody)
			Assert.Equal("plank(Clone)", body.name);
		Assert.Same(bridge.start.rigidbody2D, body);
	}

	[Fact]
	public void BoughtUpgradesTuneTheCar()
	{
		ToSelect();
		Run();
		// One run pays for an engine upgrade to level 2. The car in the next level then uses
		// engine[1], while the unbought tires stay at tires[0].
		Do("tap Engine\nframes 2\ntap Yes\nframes 2\ntap Play\nframes 110");
		ctrl = Get<CarCtrl>("Car");
		Assert.Equal(Main.Sington().nowCar.engine[1].value, ctrl.maxMotoForce);
		Assert.Equal(Main.Sington().nowCar.tires[0].value, Get<WheelTool>("WheelBack").collider2D.sharedMaterial.friction);
	}

	[Fact]
	public void TheHeadsHitBreaksTheCarAndGoesBackToSelect()
	{
		ToSelect();
		// A head hit after one coin removes the head's hinge and sets the camera's c1F to 0.8. 150
		// frames later the game is back at SelectScene and has kept the coin's 100.
		Do("tap Play\nframes 110\nenter WheelBack Coin1\nhit Head Ground 1\nframes 1");
		Assert.Null(Get<HingeJoint2D>("Head"));
		Assert.Equal(0.8f, Get<CarCamera>("Camera").c1F);
		Do("frames 150");
		Assert.Equal("SelectScene", Engine.scene);
		Assert.Equal(100, Coins);
	}

	[Fact]
	public void AFullTurnInTheAirShowsAFlip()
	{
		Level();
		AcrionShowInfo info = Get<AcrionShowInfo>("ShowInfo");
		// Holding LeftArrow in the air for 190 frames turns the car all the way round to within 10
		// degrees of level. It shows BACK FLIP and plays the action sound.
		Do("down LeftArrow\nframes 190");
		Assert.Equal("BACK FLIP", Get<EasyFontTextMesh>("ShowInfo").Text);
		Assert.True(info.renderer.enabled);
		Assert.InRange(car.angle, 0, 10);
		Assert.Contains("audio: play action", output.ToString());
		// A Show call made while the flip is on screen does not replace its text.
		info.Show("dropped");
		Assert.Equal("BACK FLIP", Get<EasyFontTextMesh>("ShowInfo").Text);
		// 70 frames after the key is released, the info is hidden and no longer tweening.
		Do("up LeftArrow\nframes 70");
		Assert.False(info.renderer.enabled || info.istweening);
	}
}
