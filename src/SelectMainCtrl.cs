/*
 * Runs the selection screen. Two SelectSideCtrl wheels pick a map and a car, and four upgrade rows
 * show and sell levels for the selected car. Start restores the last wheel positions from
 * PlayerPrefs. Every frame, Update publishes the chosen level and CarData to Main, redraws the
 * rows through FreshCarData and greys the play button unless both picks are unlocked. Each of the
 * four XUpdate methods opens a Dialog naming its UpX counterpart, which charges coins through
 * Main, raises the level and saves the car.
 */
using UnityEngine;

public class SelectMainCtrl : MonoBehaviour {

    public SelectSideCtrl mapselect;
    public SelectSideCtrl carselect;
    public UpdateInfo tires;
    public UpdateInfo suspension;
    public UpdateInfo engine;
    public UpdateInfo gearbox;

    /// <summary>
    /// Update indexes this array in parallel with carselect.buttonlist, so it needs at least as
    /// many entries.
    /// </summary>
    public CarBigSelect[] carBigList;

    public tk2dSprite playbutton;

    void Start()
    {
        if (!AudioController.IsPlaying("music"))
        {
            Main.Sington().PlayMusic("music");
        }

        // OnPlay stores level minus one, so the saved value is read back as an index into
        // buttonlist; level 3 is restored as index 2. The index must still lie within buttonlist.
        mapselect.nowtarget = mapselect.buttonlist[PlayerPrefs.GetInt("mapSelect", 0)];
        carselect.nowtarget = carselect.buttonlist[PlayerPrefs.GetInt("carSelect", 0)];
        // Both wheels snap straight to the restored targets, and SetToTarget moves them without
        // the scroll sound.
        mapselect.SetToTarget();
        carselect.SetToTarget();
    }

    void TiresUpdate()
    {
       
        // An islock of 0 marks the car as not owned, so the row forwards to the car button's own
        // OnClick instead of offering an upgrade.
        if (carselect.nowtarget.GetComponent<CarSelectButton>().islock == 0)
        {
            carselect.nowtarget.GetComponent<CarSelectButton>().OnClick();
        }
        else
        {

            CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
            // tiresData counts the levels bought. At tires.Length every level is bought and no
            // dialog opens, which also keeps tires[tiresData] in range below.
            if (nowcar.tiresData >= nowcar.tires.Length)
            {
                return;
            }

            // The dialog shows the current level and the price of the next one: with 2 of 5 bought
            // it reads 2/5 and quotes tires[2].money. The UpTires method is named as the confirm
            // handler.
            Dialog.AddInfo(gameObject, "UPGRAD TIRES",
                "Effect: increasing the traction \nof tires.\n\nLevel: "
                + nowcar.tiresData + "/" + nowcar.tires.Length
                + "\n\nCost: " + nowcar.tires[nowcar.tiresData].money + " coins", "UpTires", false);
        }
    }

    void UpTires()
    {
        CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
        // This relies on TiresUpdate having checked that a next level exists. Example: a price of
        // 1500 with 2000 coins leaves 500 coins, raises tiresData by one, and SaveData keeps the
        // new level.
        if (nowcar.tires[nowcar.tiresData].money <= Main.Sington().coins)
        {
            // The price is cast to int before it is negated, so any fraction of the float price is
            // dropped from the charge.
            Main.Sington().ChangeCoin(-(int)nowcar.tires[nowcar.tiresData].money);
            nowcar.tiresData++;
            nowcar.SaveData();
            Main.Sington().PlaySound("coin");

        }
        else
        {
            // When the player is short of coins, a second dialog offers GoStore instead.
            Dialog.AddInfo(gameObject, string.Empty, "\n\nNot enough coins!\n\nDo you need more coins?", "GoStore", true);
        }
    }

    void SuspensionUpdate()
    {
        
        // Same flow as TiresUpdate, applied to the suspension row.
        if (carselect.nowtarget.GetComponent<CarSelectButton>().islock == 0)
        {
            carselect.nowtarget.GetComponent<CarSelectButton>().OnClick();
        }
        else
        {

            CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
            if (nowcar.suspensionData >= nowcar.suspension.Length)
            {
                return;
            }

            Dialog.AddInfo(gameObject, "UPGRAD SUSPENION",
                "Effect: contributing to the car's road\n-holding and keeping car occupants \nreasonably well isolated from road \nnoise, bumps, and vibrations.\n\nLevel: "
                + nowcar.suspensionData + "/" + nowcar.suspension.Length
                + "\n\nCost: " +nowcar.suspension[nowcar.suspensionData].money + " coins", "UpSuspension", false);
        }
    }

    void UpSuspension()
    {
        CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
        // Same purchase rule as UpTires, applied to the suspension levels.
        if (nowcar.suspension[nowcar.suspensionData].money <= Main.Sington().coins)
        {
            Main.Sington().ChangeCoin(-(int)nowcar.suspension[nowcar.suspensionData].money);
            nowcar.suspensionData++;
            nowcar.SaveData();
            Main.Sington().PlaySound("coin");
        }
        else
        {
            Dialog.AddInfo(gameObject, string.Empty, "\n\nNot enough coins!\n\nDo you need more coins?", "GoStore", true);
        }
    }

    void EngineUpdate()
    {
       
        // Same flow as TiresUpdate, applied to the engine row.
        if (carselect.nowtarget.GetComponent<CarSelectButton>().islock == 0)
        {
            carselect.nowtarget.GetComponent<CarSelectButton>().OnClick();
        }
        else
        {

            CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
            if (nowcar.engineData >= nowcar.engine.Length)
            {
                return;
            }

            Dialog.AddInfo(gameObject, "UPGRAD ENGINE",
                "Effect: increasing the horsepower\n of engine.\n\nLevel: "
                + nowcar.engineData + "/" + nowcar.engine.Length
                + "\n\nCost: " + nowcar.engine[nowcar.engineData].money + " coins", "UpEngine", false);
        }
    }

    void UpEngine()
    {
        CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
        // Same purchase rule as UpTires, applied to the engine levels.
        if (nowcar.engine[nowcar.engineData].money <= Main.Sington().coins)
        {
            Main.Sington().ChangeCoin(-(int)nowcar.engine[nowcar.engineData].money);
            nowcar.engineData++;
            nowcar.SaveData();
            Main.Sington().PlaySound("coin");
        }
        else
        {
            Dialog.AddInfo(gameObject, string.Empty, "\n\nNot enough coins!\n\nDo you need more coins?", "GoStore", true);
        }
    }

    void GearboxUpdate()
    {
       
        // Same flow as TiresUpdate, applied to the gearbox row.
        if (carselect.nowtarget.GetComponent<CarSelectButton>().islock == 0)
        {
            carselect.nowtarget.GetComponent<CarSelectButton>().OnClick();
        }
        else
        {

            CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
            if (nowcar.gearboxData >= nowcar.gearbox.Length)
            {
                return;
            }

            Dialog.AddInfo(gameObject, "UPGRAD GEARBOX",
                "Effect: increasing the efficiency of \npower transmission and providing \ngood-controlled application of the \npower.\n\nLevel: "
                + nowcar.gearboxData + "/" + nowcar.gearbox.Length
                + "\n\nCost: " + nowcar.gearbox[nowcar.gearboxData].money + " coins", "UpGearbox", false);
        }
    }

    void UpGearbox()
    {
        CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;
        // Same purchase rule as UpTires, applied to the gearbox levels.
        if (nowcar.gearbox[nowcar.gearboxData].money <= Main.Sington().coins)
        {
            Main.Sington().ChangeCoin(-(int)nowcar.gearbox[nowcar.gearboxData].money);
            nowcar.gearboxData++;
            nowcar.SaveData();
            Main.Sington().PlaySound("coin");
        }
        else
        {
            Dialog.AddInfo(gameObject, string.Empty, "\n\nNot enough coins!\n\nDo you need more coins?", "GoStore", true);
        }
    }

    /// <summary>
    /// Confirm handler named by the not-enough-coins dialogs.
    /// </summary>
    void GoStore()
    {
        ChangeScene.StartChange("StoreScene", 2f);
    }

    void BuyCar()
    {
        // Forwards to the selected car button's OnClick, as the upgrade rows do for a car that is
        // not owned.
        carselect.nowtarget.GetComponent<CarSelectButton>().OnClick();
    }


    void Update()
    {
        // The play button is full white only when both the selected map and the selected car have
        // islock 1; otherwise it is drawn at half brightness. This matches the check in OnPlay.
        if (mapselect.nowtarget.GetComponent<SideButton>().islock ==1
            && carselect.nowtarget.GetComponent<CarSelectButton>().islock == 1)
        {
            playbutton.color = new Color(1, 1, 1 ,1);
        }
        else
        {
            playbutton.color = new Color(0.5f, 0.5f, 0.5f,1);
        }
        // Main's current level and car are set every frame from the wheel targets, so they follow
        // the wheels while they scroll.
        Main.Sington().nowLevel = mapselect.nowtarget.GetComponent<SideButton>().level;
        Main.Sington().nowCar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;

        FreshCarData();

        // Shows the large entry for each unlocked car; this loop never hides an entry.
        for(int i =0; i < carselect.buttonlist.Length; i++)
        {
            if (carselect.buttonlist[i].GetComponent<CarSelectButton>().islock == 1)
            {
                carBigList[i].Show();
            }
        }
    }

    void FreshCarData()
    {
        CarData nowcar = carselect.nowtarget.GetComponent<CarSelectButton>().carData;

        tires.levelinfo.Text = nowcar.tiresData + "/" + nowcar.tires.Length;
        suspension.levelinfo.Text = nowcar.suspensionData + "/" + nowcar.suspension.Length;
        engine.levelinfo.Text = nowcar.engineData + "/" + nowcar.engine.Length;
        gearbox.levelinfo.Text = nowcar.gearboxData + "/" + nowcar.gearbox.Length;

        // The cast makes the division floating point: 2 of 5 levels gives a bar x scale of 0.4,
        // and a fully upgraded row gives 1.
        tires.levelbar.scale = new Vector3((float)nowcar.tiresData / nowcar.tires.Length, 1, 1);
        suspension.levelbar.scale = new Vector3((float)nowcar.suspensionData / nowcar.suspension.Length, 1, 1);
        engine.levelbar.scale = new Vector3((float)nowcar.engineData / nowcar.engine.Length, 1, 1);
        gearbox.levelbar.scale = new Vector3((float)nowcar.gearboxData / nowcar.gearbox.Length, 1, 1);

        // Tires set Main.newupgradecoin outright, to float.MaxValue at MAX, and the later rows only
        // lower it. The tires block must stay first so the result is the cheapest next upgrade, or
        // float.MaxValue when every row is at MAX.
        if (nowcar.tires.Length != nowcar.tiresData)
        {
            Main.newupgradecoin = nowcar.tires[nowcar.tiresData].money;
            tires.cost.Text = string.Empty + nowcar.tires[nowcar.tiresData].money;
            // The coin icon is opaque beside a price. At MAX its alpha is 0, so only the text
            // shows.
            tires.coinsprite.color = new Color(1, 1, 1, 1);
        }
        else
        {
            Main.newupgradecoin = float.MaxValue;
            tires.cost.Text = "  MAX";
            tires.coinsprite.color = new Color(1, 1, 1, 0);
        }

        if (nowcar.suspension.Length != nowcar.suspensionData)
        {
            // Example: tires 800, suspension 300, engine at MAX and gearbox 1200 leave
            // newupgradecoin at 300.
            if (nowcar.suspension[nowcar.suspensionData].money < Main.newupgradecoin)
                Main.newupgradecoin = nowcar.suspension[nowcar.suspensionData].money;
            suspension.cost.Text = string.Empty + nowcar.suspension[nowcar.suspensionData].money;
            suspension.coinsprite.color = new Color(1, 1, 1, 1);
        }
        else
        {
            suspension.cost.Text = "  MAX";
            suspension.coinsprite.color = new Color(1, 1, 1, 0);
        }

        if (nowcar.engine.Length != nowcar.engineData)
        {
            if (nowcar.engine[nowcar.engineData].money < Main.newupgradecoin)
                Main.newupgradecoin = nowcar.engine[nowcar.engineData].money;
            engine.cost.Text = string.Empty + nowcar.engine[nowcar.engineData].money;
            engine.coinsprite.color = new Color(1, 1, 1, 1);
        }
        else
        {
            engine.cost.Text = "  MAX";
            engine.coinsprite.color = new Color(1, 1, 1, 0);
        }

        if (nowcar.gearbox.Length != nowcar.gearboxData)
        {
            if (nowcar.gearbox[nowcar.gearboxData].money < Main.newupgradecoin)
                Main.newupgradecoin = nowcar.gearbox[nowcar.gearboxData].money;
            gearbox.cost.Text = string.Empty + nowcar.gearbox[nowcar.gearboxData].money;
            gearbox.coinsprite.color = new Color(1, 1, 1, 1);
        }
        else
        {
            gearbox.cost.Text = "  MAX";
            gearbox.coinsprite.color = new Color(1, 1, 1, 0);
        }
        Debug.Log("new upgrade " + Main.newupgradecoin);
    }

    void OnPlay()
    {
        // Same unlock test as Update, so a press with either pick locked does nothing.
        if (mapselect.nowtarget.GetComponent<SideButton>().islock == 1
            && carselect.nowtarget.GetComponent<CarSelectButton>().islock == 1)
        {
            // The index is saved as level minus one so that Start can use it as a buttonlist
            // index.
            PlayerPrefs.SetInt("mapSelect", mapselect.nowtarget.GetComponent<SideButton>().level -1);
            PlayerPrefs.SetInt("carSelect", carselect.nowtarget.GetComponent<CarSelectButton>().level - 1);
            // The scene name is built from the level number, so level 3 loads the scene level3.
            ChangeScene.StartChange("level" + Main.Sington().nowLevel, 2f);
        }
    }

    void OnSetting()
    {
        ChangeScene.StartChange("SettingScene", 2f);
    }

    void OnHelp()
    {
        ChangeScene.StartChange("HelpScene", 2f);
    }

    void OnStore()
    {
        ChangeScene.StartChange("StoreScene", 2f);
    }
}
