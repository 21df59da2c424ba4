/*
 * Settings screen with two toggle buttons that mirror Main's music and sound flags; it also starts
 * the music if none is playing. A click flips the flag in Main and saves it with SaveSetting. The
 * music toggle also stops or restarts the music at once, while the sound toggle only changes and
 * saves its flag.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

    public tk2dUIToggleButton musicButton;
    public tk2dUIToggleButton soundButton;

    void Start()
    {
        if (!AudioController.IsPlaying("music"))
        {
            Main.Sington().PlayMusic("music");
        }

        // The toggle states are set from Main before the click handlers are attached.
        if (Main.Sington().isMusicOn)
        {
            musicButton.IsOn = true;
        }
        else
        {
            musicButton.IsOn = false;
        }

        if (Main.Sington().isSoundOn)
        {
            soundButton.IsOn = true;
        }
        else
        {
            soundButton.IsOn = false;
        }

        musicButton.uiItem.OnClick += OnMusic;
        soundButton.uiItem.OnClick += OnSound;
    }

    void OnMusic()
    {
        if (Main.Sington().isMusicOn)
        {
            Main.Sington().isMusicOn = false;
            Main.Sington().SaveSetting();
            AudioController.StopMusic();

        }
        else
        {
            Main.Sington().isMusicOn = true;
            Main.Sington().SaveSetting();
            Main.Sington().PlayMusic("music");

        }
    }

    void OnSound()
    {
        if (Main.Sington().isSoundOn)
        {
            Main.Sington().isSoundOn = false;
            Main.Sington().SaveSetting();
        }
        else
        {
            Main.Sington().isSoundOn = true;
            Main.Sington().SaveSetting();
        }
    }

    void OnCover()
    {
        // Returns to the selection scene.
        ChangeScene.StartChange("SelectScene", 2f);
    }

}
