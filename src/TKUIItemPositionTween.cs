/*
 * Uses HOTween to slide obj's "localPosition" toward DownPosition while item is held and back to
 * UpPosition when it is let go. obj must expose localPosition, for example a Transform. Start
 * snaps it to UpPosition with a zero-length tween.
 */
using UnityEngine;
using Holoville.HOTween;
using System;

public class TKUIItemPositionTween : MonoBehaviour {

    public tk2dUIItem item;
    public UnityEngine.Object obj;
    public Vector3 UpPosition = new Vector3(1, 1, 1);
    public Vector3 DownPosition = new Vector3(1, 1, 1);
    public float animatTime = 0.5f;

    // Use this for initialization
    void Start () {
        item.OnDown += OnDown;          
        item.OnUp += OnUp;

        HOTween.To(obj, 0.0f, new TweenParms().Prop("localPosition", UpPosition).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }
	
    void OnDown()
    {
        // Removes any tween still moving obj, so the new tween starts from wherever the
        // interrupted slide left it.
        HOTween.Kill(obj);       
		HOTween.To(obj, animatTime, new TweenParms().Prop("localPosition", DownPosition).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    void OnUp()
    {
        HOTween.Kill(obj);
        // animatTime is the full duration even when the slide starts partway, so short taps move
        // more slowly.
        HOTween.To(obj, animatTime, new TweenParms().Prop("localPosition", UpPosition).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }
}
