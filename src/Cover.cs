/*
 * The title screen. It starts the music if it is not already playing. The first mouse release,
 * unless a "dailybonus" object exists, plays a sound and loads HelpScene on first launch and
 * SelectScene after that; hasin blocks repeat releases.
 */
using UnityEngine;
using Holoville.HOTween;
public class Cover : MonoBehaviour {
	public bool hasin;

	// Use this for initialization
	void Start () {
		if(!AudioController.IsPlaying("music"))
		{
			Main.Sington().PlayMusic("music");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonUp(0) && !hasin)
		{
			if(!GameObject.Find("dailybonus"))
			{
				hasin = true;
				Main.Sington().PlaySound("in");
				if(PlayerPrefs.GetInt("firstload") != 1)
				{
					PlayerPrefs.SetInt("firstload",1);
					ChangeScene.StartChange("HelpScene",1);
				}
				else
				{
					ChangeScene.StartChange("SelectScene",1);
				}
			}
		}
	}
}
