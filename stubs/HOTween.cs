// Stand-in for the HOTween tween library (Holoville.HOTween): tweens of a target's Vector3 properties
// (Quaternion ones take Euler angles), run on the engine's frames by an updater object kept across loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutBounce }

	public enum CallbackType { OnComplete }

	public class TweenParms
	{
		internal readonly List<Tuple<string, Vector3, bool>> props = new List<Tuple<string, Vector3, bool>>();
		internal EaseType ease = EaseType.Linear;

		public TweenParms Prop(string property, object endValue) { return Prop(property, endValue, false); }

		public TweenParms Prop(string property, object endValue, bool isRelative)
		{
			props.Add(Tuple.Create(property, (Vector3)endValue, isRelative));
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			ease = easeType;
			return this;
		}
	}

	public class Tweener
	{
		internal UnityEngine.Object target;
		internal float duration, elapsed;
		internal EaseType ease;
		internal List<Tuple<PropertyInfo, Vector3, Vector3>> props;
		internal TweenDelegate.TweenCallback onComplete;

		public Tweener ApplyCallback(CallbackType callbackType, TweenDelegate.TweenCallback callback)
		{
			onComplete = callback;
			return this;
		}

		/// <summary>Moves on by the seconds; true once the end value is reached.</summary>
		internal bool Step(float seconds)
		{
			elapsed = Math.Min(elapsed + seconds, duration);
			float t = duration <= 0f ? 1f : Eased(elapsed / duration);
			foreach (Tuple<PropertyInfo, Vector3, Vector3> p in props)
			{
				Vector3 value = p.Item2 + (p.Item3 - p.Item2) * t;
				p.Item1.SetValue(target, p.Item1.PropertyType == typeof(Quaternion) ? (object)Quaternion.Euler(value) : value);
			}
			return elapsed >= duration;
		}

		float Eased(float t)
		{
			if (ease == EaseType.Linear) return t;
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}
	}

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static GameObject updater;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (updater == null)
			{
				tweens.Clear();
				updater = new GameObject("HOTween");
				updater.AddComponent<TweenUpdater>();
				UnityEngine.Object.DontDestroyOnLoad(updater);
			}
			Tweener tween = new Tweener { target = (UnityEngine.Object)target, duration = duration, ease = parms.ease };
			tween.props = parms.props.Select(p =>
			{
				PropertyInfo property = target.GetType().GetProperty(p.Item1) ?? throw new ArgumentException("No property " + p.Item1);
				Vector3 from = Read(property, target);
				return Tuple.Create(property, from, p.Item3 ? from + p.Item2 : p.Item2);
			}).ToList();
			tweens.Add(tween);
			return tween;
		}

		/// <summary>Plays paused tweens; the stand-in's tweens are never paused, so all are playing already.</summary>
		public static void Play() { }

		static Vector3 Read(PropertyInfo property, object target)
		{
			object value = property.GetValue(target);
			return value is Quaternion ? ((Quaternion)value).eulerAngles : (Vector3)value;
		}

		internal static void Update(float seconds)
		{
			foreach (Tweener tween in tweens.ToList())
			{
				if (tween.target == null) tweens.Remove(tween);
				else if (tween.Step(seconds))
				{
					tweens.Remove(tween);
					if (tween.onComplete != null) tween.onComplete();
				}
			}
		}
	}

	class TweenUpdater : MonoBehaviour
	{
		void Update() { HOTween.Update(Time.deltaTime); }
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
