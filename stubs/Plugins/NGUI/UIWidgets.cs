// Stand-in for the NGUI UI plug-in's widgets (UIRect, UIWidget, sprites, UILabel, UIPanel, UIRoot, UIAtlas): they hold their state; nothing is drawn.
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	/// <summary>The nearest UIRect on an ancestor (not on this object).</summary>
	public UIRect parent
	{
		get
		{
			Transform t = transform.parent;
			while (t != null)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null) return r;
				t = t.parent;
			}
			return null;
		}
	}
}

public class UIWidget : UIRect
{
	public Color mColor = Color.white;
	public int mWidth = 100;
	public int mHeight = 100;
	public int mDepth;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }

	/// <summary>Fits the attached box collider to the widget; there is no collider geometry here.</summary>
	public void ResizeCollider(bool considerInactive) { }
}

public class UIBasicSprite : UIWidget
{
	public float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp(value, 0f, 1f); } }
}

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIBasicSprite
{
	public UIAtlas mAtlas;
	public string mSpriteName;
	/// <summary>True after SetGray() until the sprite name changes.</summary>
	public bool isGray;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; isGray = false; } }

	/// <summary>Shows the sprite greyed out.</summary>
	public void SetGray() { isGray = true; }
}

public class UI2DSprite : UIBasicSprite
{
	public Sprite mSprite;
	public Sprite sprite2D { get { return mSprite; } set { mSprite = value; } }
}

public class UILabel : UIWidget
{
	public string mText = string.Empty;
	public int mMaxLineCount;
	public bool mApplyGradient;

	public string text { get { return mText; } set { mText = value ?? string.Empty; } }
	public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = value; } }
	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; } }

	static readonly Regex s_Url = new Regex(@"\[url=([^\]]*)\](.*?)\[/url\]");

	/// <summary>There is no text layout: the link "under" any point is the last [url=...] in the text (the newest line), or null.</summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		MatchCollection m = s_Url.Matches(mText);
		return m.Count > 0 ? m[m.Count - 1].Groups[1].Value : null;
	}

	/// <summary>The visible text of the link GetUrlAtPosition picks, or null.</summary>
	public string GetWordAtPosition(Vector3 worldPos)
	{
		MatchCollection m = s_Url.Matches(mText);
		return m.Count > 0 ? NGUIText.StripSymbols(m[m.Count - 1].Groups[2].Value) : null;
	}
}

public class UIPanel : UIRect
{
	public float mAlpha = 1f;
	public int mDepth;
	public int mStartingRenderQueue = 3000;
	/// <summary>Size of the panel's clip region (screen size when not clipped).</summary>
	public float width = 1280f;
	public float height = 720f;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp(value, 0f, 1f); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public int startingRenderQueue { get { return mStartingRenderQueue; } set { mStartingRenderQueue = value; } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
