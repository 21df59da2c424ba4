// Stand-in for the HOTween tween engine (Holoville.HOTween): tweens a named property or field
// (float, Vector3, Color) of a target, updated each frame by a runner object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// HOTween's own EaseType has many more values than these five.
	/// </summary>
	public enum EaseType { Linear, EaseOutExpo, EaseOutBack, EaseInBack, EaseOutElastic }

	public enum UpdateType { Update, TimeScaleIndependentUpdate }

	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal EaseType ease;
		internal Action onComplete;

		public TweenParms Prop(string propName, object endValue)
		{
			props.Add(new KeyValuePair<string, object>(propName, endValue));
			return this;
		}

		public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }

		public TweenParms OnComplete(Action function) { onComplete = function; return this; }

		// Every frame is the same 0.02 s here, so both update types advance alike.
		public TweenParms UpdateType(UpdateType updateType) { return this; }
	}

	public static class HOTween
	{
		static TweenRunner runner;

		/// <summary>
		/// This returns nothing, unlike HOTween, whose To returns the Tweener it makes.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<TweenRunner>();
			}
			Tween tween = new Tween { target = target, duration = duration, parms = parms };
			foreach (KeyValuePair<string, object> prop in parms.props)
				tween.from.Add(Member(target, prop.Key).get(target));
			runner.tweens.Add(tween);
			if (duration <= 0)
				runner.Step(tween);
		}

		/// <summary>Stops the target's tweens where they are.</summary>
		public static void Kill(object target)
		{
			if (runner != null)
				runner.tweens.RemoveAll(t => t.target == target);
		}

		internal static (Func<object, object> get, Action<object, object> set) Member(object target, string name)
		{
			PropertyInfo p = target.GetType().GetProperty(name);
			FieldInfo f = target.GetType().GetField(name);
			return p != null ? (p.GetValue, p.SetValue) : (f.GetValue, f.SetValue);
		}
	}

	internal class Tween
	{
		public object target;
		public float duration, elapsed;
		public TweenParms parms;
		public readonly List<object> from = new List<object>();
	}

	internal class TweenRunner : MonoBehaviour
	{
		internal readonly List<Tween> tweens = new List<Tween>();

		void Update()
		{
			foreach (Tween tween in tweens.ToArray())
			{
				UnityEngine.Object o = tween.target as UnityEngine.Object;
				if (!ReferenceEquals(o, null) && o == null)
					tweens.Remove(tween);
				else if (tweens.Contains(tween))
					Step(tween);
			}
		}

		internal void Step(Tween tween)
		{
			tween.elapsed += Time.deltaTime;
			float t = tween.duration <= 0 ? 1 : Math.Min(1, tween.elapsed / tween.duration);
			float e = t >= 1 ? 1 : Ease(tween.parms.ease, t);
			for (int i = 0; i < tween.from.Count; i++)
			{
				KeyValuePair<string, object> prop = tween.parms.props[i];
				HOTween.Member(tween.target, prop.Key).set(tween.target, Lerp(tween.from[i], prop.Value, e));
			}
			if (t >= 1)
			{
				tweens.Remove(tween);
				if (tween.parms.onComplete != null)
					tween.parms.onComplete();
			}
		}

		static float Ease(EaseType ease, float t)
		{
			const float back = 1.70158f;
			switch (ease)
			{
				case EaseType.EaseOutExpo: return 1 - MathF.Pow(2, -10 * t);
				case EaseType.EaseOutBack: return (t - 1) * (t - 1) * ((back + 1) * (t - 1) + back) + 1;
				case EaseType.EaseInBack: return t * t * ((back + 1) * t - back);
				case EaseType.EaseOutElastic: return MathF.Pow(2, -10 * t) * MathF.Sin((t - 0.075f) * 2 * MathF.PI / 0.3f) + 1;
				default: return t;
			}
		}

		/// <summary>
		/// Only float, Vector3 and Color are handled here; HOTween also tweens other types such as
		/// Vector2 and Quaternion.
		/// </summary>
		static object Lerp(object from, object to, float e)
		{
			if (from is float)
				return (float)from + ((float)to - (float)from) * e;
			if (from is Vector3)
				return (Vector3)from + ((Vector3)to - (Vector3)from) * e;
			Color a = (Color)from, b = (Color)to;
			return new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e);
		}
	}
}
