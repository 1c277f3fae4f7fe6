// Small working replacement for the NGUI interface kit: frame animation over a blank atlas.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	// The atlas is a blank placeholder: every non-empty prefix names this many frames.
	const int BlankFrames = 10;

	[SerializeField] int mFPS = 30;
	[SerializeField] string mPrefix = "";
	[SerializeField] bool mLoop = true;
	int mIndex;
	float mDelta;
	bool mActive = true;

	public int frames { get { return string.IsNullOrEmpty(mPrefix) ? 0 : BlankFrames; } }
	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }
	public bool loop { get { return mLoop; } set { mLoop = value; } }
	public bool isPlaying { get { return mActive; } }
	public int currentFrame { get { return mIndex; } }

	// A new prefix means a new frame list, played from its first frame.
	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			if (mPrefix == value) return;
			mPrefix = value;
			Reset();
		}
	}

	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		Show();
	}

	void Update()
	{
		if (!mActive || frames < 2 || mFPS <= 0) return;
		float rate = 1f / mFPS;
		int before = mIndex;
		mDelta += Time.deltaTime;
		while (mActive && mDelta + 1e-5f >= rate)
		{
			mDelta -= rate;
			if (mIndex + 1 < frames) mIndex++;
			else if (mLoop) mIndex = 0;
			else mActive = false;
		}
		if (mIndex != before) Show();
	}

	void Show()
	{
		if (frames == 0) return;
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null) sprite.spriteName = mPrefix + mIndex;
	}
}
