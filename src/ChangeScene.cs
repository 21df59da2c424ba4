using UnityEngine;

/// <summary>
/// Loads a scene after a pause.
/// </summary>
public class ChangeScene : MonoBehaviour {
	public string sceneName;

	public static void StartChange(string sceneName, float time)
	{
		ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
		change.sceneName = sceneName;
		change.Invoke("Change", time);
	}

	void Change()
	{
		Application.LoadLevel(sceneName);
	}
}
