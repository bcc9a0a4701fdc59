// Stand-in for the Spine runtime: SkeletonAnimation, its data asset and the skeleton's animations.
// The host fills the animations (name, duration), as the exported skeleton file would.
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public string AnimationName;
	public bool loop;
	public SkeletonDataAsset skeletonDataAsset;

	/// <summary>The animation playing since the last Reset.</summary>
	public Spine.Animation Playing { get; private set; }

	/// <summary>Restarts the skeleton on the animation named by AnimationName.</summary>
	public void Reset()
	{
		Playing = skeletonDataAsset.GetSkeletonData(true).FindAnimation(AnimationName);
	}
}

public class SkeletonDataAsset
{
	public Spine.SkeletonData skeletonData = new Spine.SkeletonData();

	public Spine.SkeletonData GetSkeletonData(bool quiet) { return skeletonData; }
}

namespace Spine
{
	public class SkeletonData
	{
		public readonly List<Animation> Animations = new List<Animation>();

		public Animation FindAnimation(string animationName) { return Animations.Find(a => a.name == animationName); }
	}

	public class Animation
	{
		public readonly string name;
		public readonly float duration;

		public Animation(string name, float duration)
		{
			this.name = name;
			this.duration = duration;
		}
	}
}
