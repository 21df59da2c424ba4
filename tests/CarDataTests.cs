/*
 * Round-trips one CarData through SaveData and LoadData on the in-memory PlayerPrefs. It checks
 * that LoadData fills the per-level tables, and that a name with nothing saved falls back to
 * mintires.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CarDataTests
{
	[Fact]
	public void LoadDataSpreadsTheTablesAndReadsTheSavedLevels()
	{
		Engine.Reset();
		CarData car = new CarData { carName = "Car9", mintires = 1, maxtires = 12, tires = new SingleData[12], suspension = new SingleData[0], engine = new SingleData[0], gearbox = new SingleData[0] };
		for (int i = 0; i < 12; i++)
			car.tires[i] = new SingleData();
		car.tiresData = 4;
		car.SaveData();
		car.tiresData = 0;
		car.LoadData();
		Assert.Equal(4, car.tires[3].value, 3);
		Assert.Equal(12, car.tires[11].value, 3);
		Assert.Equal(4, car.tiresData);
		// Nothing is saved under this name, so tiresData comes back as mintires, which is 1.
		car.carName = "Unsaved";
		car.LoadData();
		Assert.Equal(1, car.tiresData);
	}
}
