// Stand-in for the audio toolkit (AudioController, AudioObject). Standard output is the speakers:
// each play and stop is written there. Each sound is an object named after it.
using System;
using UnityEngine;

public static class AudioController
{
	static AudioObject music;

	public static AudioObject PlayMusic(string audioID)
	{
		StopMusic();
		music = Play(audioID, 1);
		UnityEngine.Object.DontDestroyOnLoad(music);
		return music;
	}

	public static void StopMusic()
	{
		if (music == null)
			return;
		Console.WriteLine("audio: stop " + music.audioID);
		UnityEngine.Object.Destroy(music.gameObject);
		music = null;
	}

	/// <summary>The music that is playing.</summary>
	public static bool IsPlaying(string audioID) { return music != null && music.audioID == audioID; }

	public static AudioObject Play(string audioID, float volume)
	{
		AudioObject sound = new GameObject(audioID).AddComponent<AudioObject>();
		sound.audioID = audioID;
		sound.volume = volume;
		Console.WriteLine("audio: play " + audioID + " volume " + volume);
		return sound;
	}
}

public class AudioObject : MonoBehaviour
{
	public string audioID;
	public float volume = 1;
	public float pitch = 1;
}
