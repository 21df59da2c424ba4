// Stand-in for the 2D Toolkit (tk2d) parts the scripts use: camera zoom, sprites that keep their
// colour, scale and sprite name, and UI items and buttons that the host presses.
using System;
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1;
}

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public Vector3 scale = new Vector3(1, 1, 1);
	public string spriteName;

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public struct tk2dUITouch
{
	public Vector2 position;
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown, OnUp, OnClick, OnRelease;
	public event Action<tk2dUIItem> OnClickUIItem;
	public tk2dUITouch Touch;

	internal void Press() { if (OnDown != null) OnDown(); }

	/// <summary>A release over the item is a click.</summary>
	internal void Release(bool click)
	{
		if (OnUp != null) OnUp();
		if (click && OnClick != null) OnClick();
		if (click && OnClickUIItem != null) OnClickUIItem(this);
		if (OnRelease != null) OnRelease();
	}
}

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);
	public event ButtonHandlerDelegate ButtonPressedEvent;

	internal void Press() { if (ButtonPressedEvent != null) ButtonPressedEvent(this); }
}

public class tk2dUIToggleButton : MonoBehaviour
{
	public tk2dUIItem uiItem;
	public bool IsOn;

	void Awake() { uiItem.OnClick += () => IsOn = !IsOn; }
}
