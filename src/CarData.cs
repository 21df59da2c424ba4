/*
 * Upgrade data for one car: a min and max for each of four stats, the current level of each, a
 * table of values per level, and the unlock price. LoadData fills every table linearly from its
 * min, unless SetBySelf is true, in which case the tables stay as set. It then reads the levels
 * from PlayerPrefs under carName plus the stat name, and SaveData writes them under the same keys.
 * The class is not a MonoBehaviour, so its Start is an ordinary method, and CarSelectButton calls
 * LoadData directly.
 */
using UnityEngine;

[System.Serializable]
public class CarData {

	public string carName = "Car1";
	//最小值 最大值
	public float mintires;
	public float maxtires;
	public float minsuspension;
	public float maxsuspension;
	public float mingearbox;
	public float maxgearbox;
	public float minengine;
	public float maxengine;
	//当前等级
	public int tiresData ;
	public int suspensionData ;
	public int engineData ;
	public int gearboxData ;
	//升级数据
	public SingleData[] tires;
	public SingleData[] suspension;
	public SingleData[] engine;
	public SingleData[] gearbox;
	public int money = 10000;
	bool SetBySelf;
	// Use this for initialization
	void Start () {
		LoadData();
	}

	public void SaveData()
	{
		PlayerPrefs.SetInt(carName + "Tires" , tiresData);
		PlayerPrefs.SetInt(carName + "Suspension" , suspensionData);
		PlayerPrefs.SetInt(carName + "Engine" , engineData);
		PlayerPrefs.SetInt(carName + "Gearbox" , gearboxData);
	}

	public void LoadData()
	{
		if(!SetBySelf)
		{
		// The range is split into 11 steps. For example, min 2 and max 13 give step 1, so
		// tires[i].value is 2 + i and index 11 reaches 13.
		float step = (maxtires-mintires)/11.0f; 
		for(int i = 0 ; i < tires.Length; i ++ )
		{
			tires[i].value = mintires+step*i;
		}
		step = (maxsuspension-minsuspension)/11.0f;
		for(int i = 0 ; i < suspension.Length; i ++ )
		{
			suspension[i].value = minsuspension+step*i;
		}
		step = (maxgearbox-mingearbox)/11.0f;
		for(int i = 0 ; i < gearbox.Length; i ++ )
		{
			gearbox[i].value = mingearbox+step*i;
		}
		step = (maxengine-minengine)/11.0f;
		for(int i = 0 ; i < engine.Length; i ++ )
		{
			engine[i].value = minengine+step*i;
		}
		}
		// A level that has never been saved reads as 1.
		tiresData = PlayerPrefs.GetInt(carName + "Tires" ,1 );
		suspensionData = PlayerPrefs.GetInt(carName + "Suspension" ,1);
		engineData = PlayerPrefs.GetInt(carName + "Engine",1);
		gearboxData = PlayerPrefs.GetInt(carName + "Gearbox",1 );
	}
}
