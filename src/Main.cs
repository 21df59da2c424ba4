using UnityEngine;

/// <summary>
/// The one object that lives across scenes: the saved coins and sound settings, the picked track
/// and car, and music and sound through AudioController.
/// </summary>
public class Main : MonoBehaviour {
	private static Main sington;
	// The cheapest next upgrade of the picked car, set by SelectMainCtrl.FreshCarData;
	// float.MaxValue when none is left.
	public static float newupgradecoin;
	public int coins;
	public bool isMusicOn;
	public bool isSoundOn;
	public int nowLevel = 1;
	public CarData nowCar;

	public static Main Sington()
	{
		if(sington == null)
		{
			GameObject main = new GameObject("Main");
			DontDestroyOnLoad(main);
			sington = main.AddComponent<Main>();
		}
		return sington;
	}

	void Awake()
	{
		coins = PlayerPrefs.GetInt("coins", 0);
		// Both are on until the player turns them off.
		isMusicOn = PlayerPrefs.GetInt("music", 1) == 1;
		isSoundOn = PlayerPrefs.GetInt("sound", 1) == 1;
	}

	public void ChangeCoin(int value)
	{
		coins += value;
		PlayerPrefs.SetInt("coins", coins);
	}

	public void SaveSetting()
	{
		PlayerPrefs.SetInt("music", isMusicOn ? 1 : 0);
		PlayerPrefs.SetInt("sound", isSoundOn ? 1 : 0);
	}

	public void PlayMusic(string name)
	{
		if(isMusicOn)
		{
			AudioController.PlayMusic(name);
		}
	}

	/// <summary>
	/// With sound off the sound still plays, silent, so callers always get an AudioObject.
	/// </summary>
	public AudioObject PlaySound(string name)
	{
		return AudioController.Play(name, isSoundOn ? 1 : 0);
	}
}
