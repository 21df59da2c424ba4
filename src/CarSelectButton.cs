/*
 * One car entry in the selection list. Start loads its CarData, shows sprite "c" plus level, and
 * reads the unlock flag from PlayerPrefs; the level 1 car is always unlocked. Clicking the centred
 * locked car while the list is still opens a Dialog whose Yes calls Buy. Buy spends the coins and
 * saves the unlock, or, if coins are short, opens a dialog whose Yes calls GoStore. Update dims
 * and shrinks the button by its vertical distance from selectCtrl.targetY.
 */
using UnityEngine;

public class CarSelectButton : MonoBehaviour {
	public tk2dBaseSprite[] spriteList; 
	public SelectSideCtrl selectCtrl;
	public tk2dBaseSprite locksprite;
	public CarData carData;
	public int islock = 0;
	public float colorvalue = 1;
	public float scalevalue = 1;
	public int level = 1;
	// Use this for initialization
	void Start () {
		carData.LoadData();
		GetComponent<tk2dSprite>().SetSprite("c"+level);
		GetComponent<tk2dUIItem>().OnClick += OnClick;
		islock = PlayerPrefs.GetInt("CarLock" + carData.carName,0);
		if(level == 1)
		{
			islock = 1;
		}
		if(islock == 1)
		{
			locksprite.renderer.enabled = false;
		}
	}
	
	public void OnClick()
	{
		// Clicks are ignored while the list is still moving.
		if(selectCtrl.moveSpeed != 0)
			return;
		if(selectCtrl.nowtarget == this.gameObject && islock == 0)
		{
			Dialog.AddInfo(this.gameObject ,"","\n\nDo you spend " + carData.money+" coins to \n\nunlock this car?","Buy",true); 
		}
	}

	public void Buy()
	{
		if(Main.Sington().coins >= carData.money)
		{
			Main.Sington().ChangeCoin(-carData.money);
			islock = 1;
			// Saved under the same key that Start reads, so the car stays unlocked in later
			// sessions.
			PlayerPrefs.SetInt("CarLock" + carData.carName , islock);
			locksprite.renderer.enabled = false ;
			Main.Sington().PlaySound("coin");
			Instantiate(Resources.Load("specialsaleone"));
		}
		else
		{
			Dialog.AddInfo(this.gameObject ,"","\n\nNot enough coins!\n\nDo you need more coins?","GoStore",true);
		}
	}

	public void GoStore()
	{
		ChangeScene.StartChange("StoreScene",2);
	}
	
	// Update is called once per frame
	void Update () {
		FreshColor();
	}
	
	void FreshColor()
	{
		// Brightness falls by 0.3 per unit of distance, clamped to the range 0.5 to 1, and scale
		// falls by 0.1 per unit. For example, distance 1 gives brightness 0.7 and scale 0.9;
		// distance 2 gives 0.4, clamped to 0.5, and scale 0.8.
		colorvalue = 1 - Mathf.Abs(transform.position.y - selectCtrl.targetY) * 0.3f;
		if(colorvalue < 0.5f)
		{
			colorvalue = 0.5f;
		}
		if(colorvalue > 1)
		{
			colorvalue = 1;
		}
		scalevalue = 1 - Mathf.Abs(transform.position.y - selectCtrl.targetY) * 0.1f;
		transform.localScale = new Vector3(scalevalue ,scalevalue,scalevalue );
		for(int i = 0 ;i < spriteList.Length ; i++)
		{
			spriteList[i].color = new Color(colorvalue , colorvalue , colorvalue);
		}
	}
}
