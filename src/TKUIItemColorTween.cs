/*
 * Uses HOTween to fade the "color" property of obj toward DownColor while item is held and back to
 * UpColor when it is let go. Start subscribes both handlers and snaps obj to UpColor with a
 * zero-length tween.
 */
using UnityEngine;
using Holoville.HOTween;
using System;

public class TKUIItemColorTween : MonoBehaviour {

    public tk2dUIItem item;
    public UnityEngine.Object obj;
    public Color UpColor = new Color(1, 1, 1, 1);
    public Color DownColor = new Color(1, 1, 1, 1);
    public float animatTime = 0.5f;

    // Use this for initialization
    void Start () {
        item.OnDown += OnDown;          
        item.OnUp += OnUp;

        // TimeScaleIndependentUpdate keeps the fade running even when Time.timeScale is zero.
        HOTween.To(obj, 0.0f, new TweenParms().Prop("color", UpColor).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }
	
    void OnDown()
    {
        // Killing first stops the old tween from fighting the new one, so a half-finished fade
        // turns back from its current color.
        HOTween.Kill(obj);
        
		HOTween.To(obj, animatTime, new TweenParms().Prop("color", DownColor).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    void OnUp()
    {
        HOTween.Kill(obj);
       
        HOTween.To(obj, animatTime, new TweenParms().Prop("color", UpColor).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }
}
