/*
 * One map button on the selector wheel. It loads its lock state from PlayerPrefs, sells its unlock
 * for lockMoney coins through a Dialog, and fades and shrinks itself by its distance from the
 * wheel's targetY.
 */
using UnityEngine;

public class SideButton : MonoBehaviour {

    public tk2dBaseSprite[] spriteList;
    public SelectSideCtrl selectCtrl;
    public tk2dBaseSprite locksprite;

    public int islock;
    public float colorvalue = 1;
    public float scalevalue = 1;
    public int level = 1;
    public int lockMoney = 10000;

	// Use this for initialization
	void Start () {
        // The sprite name is built from the level, so level 2 shows sprite l2.
        GetComponent<tk2dSprite>().SetSprite("l" + level);
        GetComponent<tk2dUIItem>().OnClick += OnClick;

        islock = PlayerPrefs.GetInt("LevelLock" + level, 0);
        // Level 1 is always unlocked, whatever the saved data says.
        if (level == 1)
            islock = 1;

        if (islock == 1)
            locksprite.renderer.enabled = false;
	}

    void OnClick()
    {
        // Taps are ignored while the wheel is still moving.
        if (selectCtrl.moveSpeed != 0)
            return;

        // Only the centred target offers the unlock, so a first tap selects the button and a
        // second one asks to buy.
        if (selectCtrl.nowtarget == this.gameObject && islock == 0)
        {
            Dialog.AddInfo(gameObject, string.Empty, "\n\nDo you spend " + lockMoney + " coins to \n\nunlock this scene?", "Buy", true);
        }
    }

    public void Buy()
    {
        if (Main.Sington().coins >= lockMoney)
        {
            Main.Sington().ChangeCoin(-lockMoney);
            islock = 1;
            // Saving under LevelLock plus the level makes the unlock survive restarts.
            PlayerPrefs.SetInt("LevelLock" + level, islock);
            locksprite.renderer.enabled = false;
            Main.Sington().PlaySound("coin");

        }
        else
        {
            Dialog.AddInfo(gameObject, string.Empty, "\n\nNot enough coins!\n\nDo you need more coins?", "GoStore", true);
        }
    }

    public void GoStore()
    {
        ChangeScene.StartChange("StoreScene", 2f);
    }

	// Update is called once per frame
	void Update () {

        FreshColor();
	}

    void FreshColor()
    {
        // Brightness falls by 0.9 per unit of distance from targetY and is held between 0.25 and
        // 1; at 0.5 units it is 0.55.
        colorvalue = 1 - Mathf.Abs(transform.position.y - selectCtrl.targetY) * 0.9f;
        if (colorvalue < 0.25f)
            colorvalue = 0.25f;
        if (colorvalue > 1)
            colorvalue = 1;
        // Scale is 1.15 at targetY and drops by 0.1 per unit of distance, with no clamp.
        scalevalue = 1.15f - Mathf.Abs(transform.position.y - selectCtrl.targetY) * 0.1f;
        transform.localScale = new Vector3(scalevalue, scalevalue, scalevalue);
        
        for (int i = 0; i < spriteList.Length; i++)
        {
            spriteList[i].color = new Color(colorvalue, colorvalue, colorvalue);
        }
    }

    


}
