/*
 * Plays the menu screens through host commands and checks scene changes and saved PlayerPrefs. It
 * also checks on-screen texts, sprite colours and positions, and the audio and billing lines
 * captured from console output. Most tests start at the select screen through ToSelect and earn
 * coins with Run, which picks up three coins per run.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ScreenTests : Player
{
	/// <summary>
	/// Counts literal occurrences in the captured output; Regex.Escape keeps characters such as the
	/// dot in rt.pack1 from matching any character.
	/// </summary>
	int Said(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }

	[Fact]
	public void CoverGoesToHelpTheFirstTimeThenToSelect()
	{
		Load("CoverScene");
		// While a dailybonus object exists, a click leaves the cover in place. Once it is
		// destroyed and a frame has passed, the first click goes to HelpScene and saves firstload
		// as 1.
		GameObject bonus = new GameObject("dailybonus");
		Do("click\nframes 60");
		Assert.Equal("CoverScene", Engine.scene);
		UnityEngine.Object.Destroy(bonus);
		Do("frames 1\nclick\nframes 60");
		Assert.Equal("HelpScene", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("firstload"));
		Do("click\nframes 60");
		Assert.Equal("SelectScene", Engine.scene);
		// With firstload saved, the cover leads straight to SelectScene, and the music has played
		// once in all.
		Load("CoverScene");
		Do("click\nframes 60");
		Assert.Equal("SelectScene", Engine.scene);
		Assert.Equal(1, Said("audio: play music"));
	}

	[Fact]
	public void PickersSnapWrapAndLeadTheBarAndCarList()
	{
		ToSelect();
		SelectSideCtrl tracks = Get<SelectSideCtrl>("Tracks"), cars = Get<SelectSideCtrl>("Cars");
		// A tapped track snaps to y -2 and the side bar to 2.1. The other track dims to red 0.25
		// and shrinks to 0.95.
		Do("tap Track2\nframes 50");
		Assert.Equal("Track2", tracks.nowtarget.name);
		Assert.Equal(-2, tracks.nowtarget.transform.position.y, 2);
		Assert.Equal(2.1f, GameObject.Find("SideBar").transform.position.y, 2);
		SideButton track1 = Get<SideButton>("Track1");
		Assert.Equal(0.25f, track1.spriteList[0].color.r, 2);
		Assert.Equal(0.95f, track1.transform.localScale.x, 2);
		// A drag of 2 spins the car list with a side sound. After 100 frames it has stopped with a
		// car at -2, and CarList sits at (level - 1) × -8, so level 2 gives -8. Only the first big
		// lock is hidden.
		Do("drag Cars 2\nframes 100");
		Assert.True(Said("audio: play side") > 0);
		Assert.Equal(0, cars.moveSpeed);
		Assert.Equal(-2, cars.nowtarget.transform.position.y, 2);
		int level = cars.nowtarget.GetComponent<CarSelectButton>().level;
		Assert.Equal((level - 1) * -8, GameObject.Find("CarList").transform.position.x, 1);
		Assert.Equal(0, GameObject.Find("Big1Lock").transform.localScale.x);
		Assert.Equal(1, GameObject.Find("Big2Lock").transform.localScale.x);
	}

	[Fact]
	public void CoinsUnlockATrackAndACarAndTheStoreIsOfferedWhenShort()
	{
		ToSelect();
		Run();
		Run();
		// Two runs of three 100-coin pickups give 600. Unlocking Track2 costs 500, which leaves
		// 100.
		Assert.Equal(600, Coins);
		Do("tap Track2\nframes 50\ntap Track2\nframes 2");
		Assert.Contains("spend 500 coins", Get<EasyFontTextMesh>("Info").Text);
		Do("tap No\nframes 2");
		Assert.Null(GameObject.Find("Dialog(Clone)"));
		// Tapping Track2 again while its dialog is open replaces that dialog with a new one.
		Do("tap Track2\nframes 2");
		GameObject first = GameObject.Find("Dialog(Clone)");
		Do("tap Track2\nframes 2");
		Assert.True(first == null && GameObject.Find("Dialog(Clone)") != null);
		Do("tap Yes\nframes 2");
		Assert.Equal(100, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelLock2"));
		Assert.False(Get<Renderer>("Track2Lock").enabled);
		// With 100 coins, buying Car2 shows Not enough coins, and Yes then opens StoreScene.
		Do("tap Car2\nframes 50\ntap Car2\nframes 2\ntap Yes\nframes 2");
		Assert.Contains("Not enough coins", Get<EasyFontTextMesh>("Info").Text);
		Do("tap Yes\nframes 110");
		Assert.Equal("StoreScene", Engine.scene);
		// Play saves the picks, and the select screen brings them back.
		Load("SelectScene");
		Do("tap Track2\nframes 50");
		Run();
		Assert.Equal("Track2", Get<SelectSideCtrl>("Tracks").nowtarget.name);
		// Car2 costs 500. Buying it saves CarLockCar2 as 1 and brings up a specialsaleone offer.
		int coins = Coins;
		Do("tap Car2\nframes 50\ntap Car2\nframes 2\ntap Yes\nframes 2");
		Assert.Equal(coins - 500, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("CarLock" + "Car2"));
		Assert.NotNull(GameObject.Find("specialsaleone(Clone)"));
	}

	[Fact]
	public void AtMaxARowShowsMaxAndOpensNoDialog()
	{
		ToSelect();
		// Eleven runs, each followed by one tires purchase, raise the row from 1 to 12.
		for (int level = 1; level < 12; level++)
		{
			Run();
			Do("tap Tires\nframes 2\ntap Yes\nframes 2");
		}
		Assert.Equal("12/12", Get<EasyFontTextMesh>("TiresLevel").Text);
		// At max the cost reads MAX and the coin icon is fully transparent. After 30 frames, a tap
		// opens no dialog.
		Assert.Equal("  MAX", Get<EasyFontTextMesh>("TiresCost").Text);
		Assert.Equal(0, Get<tk2dSprite>("TiresCoin").color.a);
		Do("frames 30\ntap Tires\nframes 2");
		Assert.Null(GameObject.Find("Dialog(Clone)"));
	}

	[Fact]
	public void UpgradesArePaidRaisedAndSaved()
	{
		ToSelect();
		// One run gives 300 coins. The first level costs 50, so 250 remain, level 2 is saved under
		// Car1Tires and the bar scales to 2/12.
		Run();
		Assert.Equal("1/12", Get<EasyFontTextMesh>("TiresLevel").Text);
		Do("tap Tires\nframes 2");
		Assert.Contains("Level: 1/12\n\nCost: 50 coins", Get<EasyFontTextMesh>("Info").Text);
		Do("tap Yes\nframes 2");
		Assert.Equal(250, Coins);
		Assert.Equal(2, PlayerPrefs.GetInt("Car1Tires"));
		Assert.Equal("2/12", Get<EasyFontTextMesh>("TiresLevel").Text);
		Assert.Equal("100", Get<EasyFontTextMesh>("TiresCost").Text);
		Assert.Equal(2 / 12f, Get<tk2dSprite>("Tires").scale.x, 3);
		Assert.Equal(50, Main.newupgradecoin);
		// After three more tap-and-Yes rounds the coins are at 0, and the info reads Not enough
		// coins.
		Do("tap Tires\nframes 2\ntap Yes\nframes 2\ntap Tires\nframes 2\ntap Yes\nframes 2\ntap Tires\nframes 2\ntap Yes\nframes 2");
		Assert.Equal(0, Coins);
		Assert.Contains("Not enough coins", Get<EasyFontTextMesh>("Info").Text);
		// Car2 is still locked here, so tapping one of its upgrades asks to unlock the car first.
		Do("tap No\nframes 2\ntap Car2\nframes 50\ntap Engine\nframes 2");
		Assert.Contains("unlock this car", Get<EasyFontTextMesh>("Info").Text);
	}

	[Fact]
	public void PlayNeedsUnlockedPicksAndMenuButtonsLoadTheirScenes()
	{
		ToSelect();
		// Track2 is still locked, so Play dims to red 0.5 and the scene stays.
		Do("tap Track2\nframes 50\ntap Play\nframes 110");
		Assert.Equal(0.5f, Get<tk2dSprite>("Play").color.r);
		Assert.Equal("SelectScene", Engine.scene);
		// Help flashes darker and starts below -5. 30 frames later it is back to full colour at
		// -5.
		Do("tap Help");
		Assert.True(Get<tk2dSprite>("Help").color.r < 1 && GameObject.Find("Help").transform.position.y < -5);
		Do("frames 30");
		Assert.Equal(1, Get<tk2dSprite>("Help").color.r);
		Assert.Equal(-5, GameObject.Find("Help").transform.position.y);
		Do("frames 80\nclick\nframes 60\ntap Setting\nframes 110");
		Assert.Equal("SettingScene", Engine.scene);
		Do("tap Back\nframes 110\ntap Store\nframes 110");
		Assert.Equal("StoreScene", Engine.scene);
		// A fresh select screen with the default picks plays level1.
		Load("SelectScene");
		Do("tap Play\nframes 110");
		Assert.Equal("level1", Engine.scene);
	}

	[Fact]
	public void SettingsSwitchAndSaveMusicAndSound()
	{
		ToSelect();
		// Switching both off stops the music once and saves music and sound as 0. The off states
		// come back on the next visit, and switching Music on restarts it and saves 1.
		Do("tap Setting\nframes 110\ntap Music\ntap Sound");
		Assert.Equal(1, Said("audio: stop music"));
		Assert.False(Get<tk2dUIToggleButton>("Music").IsOn);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Do("tap Back\nframes 110");
		Assert.Equal("SelectScene", Engine.scene);
		Assert.False(AudioController.IsPlaying("music"));
		Do("tap Setting\nframes 110");
		Assert.False(Get<tk2dUIToggleButton>("Music").IsOn || Get<tk2dUIToggleButton>("Sound").IsOn);
		Do("tap Music");
		Assert.True(AudioController.IsPlaying("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void StorePacksAreAnsweredUnpaid()
	{
		ToSelect();
		// Each pack, Pack500 to Pack500000 as rt.pack1 to rt.pack4, is answered once as not paid,
		// and no coins are added.
		Do("tap Store\nframes 110\ntap Pack500\ntap Pack5000\ntap Pack50000\ntap Pack500000");
		for (int pack = 1; pack <= 4; pack++)
			Assert.Equal(1, Said("billing: rt.pack" + pack + " not paid"));
		Assert.Equal(0, Coins);
	}
}
