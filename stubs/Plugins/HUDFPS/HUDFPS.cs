// Stand-in for the HUDFPS frame-rate counter script (with the project's Go()): counts frames and holds the rate it would show.
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	/// <summary>Whether the counter is shown (Go() switches it on and off).</summary>
	public bool show;
	public float fps;

	float mAccum;
	int mFrames;

	public void Go() { show = !show; }

	void Update()
	{
		mAccum += Time.deltaTime;
		++mFrames;
		if (mAccum >= updateInterval)
		{
			fps = mFrames / mAccum;
			mAccum = 0f;
			mFrames = 0;
		}
	}
}
