// Stand-in for the Spine runtime's engine components (SkeletonRenderer, SkeletonAnimation, BoneFollower): the state advances in Update; nothing is drawn.
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
	[System.NonSerialized] Spine.Skeleton mSkeleton;

	public Spine.Skeleton skeleton
	{
		get { if (mSkeleton == null) mSkeleton = new Spine.Skeleton(); return mSkeleton; }
	}

	/// <summary>Rebuilds the skeleton (flip and attachments back to setup).</summary>
	public virtual void Reset()
	{
		mSkeleton = new Spine.Skeleton();
	}
}

public class SkeletonAnimation : SkeletonRenderer
{
	/// <summary>Animation started on track 0 when the component wakes up (empty: none).</summary>
	public string AnimationName;
	public bool loop;
	public float timeScale = 1f;
	/// <summary>Whether the art faces right when not flipped (modified runtime).</summary>
	public bool faceRight = true;

	[System.NonSerialized] Spine.AnimationState mState;

	/// <summary>Never null: made on first use, so code that runs before this component's Awake can use it.</summary>
	public Spine.AnimationState state
	{
		get { if (mState == null) mState = new Spine.AnimationState(this); return mState; }
	}

	void Awake()
	{
		if (!string.IsNullOrEmpty(AnimationName) && state.GetCurrent(0) == null) state.SetAnimation(0, AnimationName, loop);
	}

	/// <summary>Rebuilds skeleton and state: tracks and subscribers are dropped, AnimationName starts again.</summary>
	public override void Reset()
	{
		base.Reset();
		mState = new Spine.AnimationState(this);
		if (!string.IsNullOrEmpty(AnimationName)) mState.SetAnimation(0, AnimationName, loop);
	}

	void Update()
	{
		state.Update(Time.deltaTime * timeScale);
	}
}

public class BoneFollower : MonoBehaviour
{
	public SkeletonRenderer skeletonRenderer;
	public string boneName;
	public Spine.Bone bone;

	/// <summary>Looks the bone up again on the current skeleton.</summary>
	public void Reset()
	{
		bone = skeletonRenderer != null && !string.IsNullOrEmpty(boneName) ? skeletonRenderer.skeleton.FindBone(boneName) : null;
	}
}
