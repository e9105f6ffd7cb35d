// Stand-in for spine-unity's SkeletonAnimation and SkeletonDataAsset (namespace Spine.Unity). Nothing is drawn:
// the component keeps its skeleton data asset and an AnimationState whose tracks can be read back.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Spine.Unity
{
	// The skeleton data a SkeletonAnimation shows (an asset in Unity; none are shipped here).
	public class SkeletonDataAsset : UnityEngine.Object
	{
	}

	public class SkeletonAnimation : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;

		// Kept outside the component's fields, so a copy made by Instantiate never shares the original's state.
		private static readonly ConditionalWeakTable<SkeletonAnimation, Spine.AnimationState> States =
			new ConditionalWeakTable<SkeletonAnimation, Spine.AnimationState>();

		/// <summary>This component's animation state (a copy made by Instantiate starts with an empty one).</summary>
		public Spine.AnimationState state
		{
			get { return States.GetValue(this, _ => new Spine.AnimationState()); }
		}

		/// <summary>Rebuilds the skeleton from skeletonDataAsset: the animation state starts empty again.</summary>
		public void Reset()
		{
			States.AddOrUpdate(this, new Spine.AnimationState());
		}
	}
}
