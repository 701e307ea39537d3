/*
 * A clickable altar that shows a name, a colored looping particle effect and an icon. SetInfo
 * applies these, and ClickIt swaps the looping effect for a one-shot clicked effect. NearEnough
 * tests whether an object is within three units of the altar in the XY plane.
 */
using UnityEngine;

namespace Game
{
public class Altar : MonoBehaviour {
	public bool m_Clicked = false;

	public TextMesh m_AltarName;

	public ParticleSystem m_LoopParticle;

	public ParticleSystem m_ClickedParticle;

	public SpriteRenderer m_Icon;


	// Use this for initialization
	void Start () {
		m_ClickedParticle.gameObject.SetActive(false);
		m_LoopParticle.gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// A null argument falls back to the main camera; the cast to Vector2 drops z, and a distance
	/// of exactly 3.0 still counts as near.
	/// </summary>
	public bool NearEnough(GameObject go)
	{
		if (go == null)
			go = Camera.main.gameObject;

		if (((Vector2)(go.transform.position - this.transform.position)).magnitude > 3.0f)
			return false;

		return true;
	}


	void LoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
	{
		LoadAssetParamGo paramGo = (param as LoadAssetParamGo);

		if (success) {
			Texture2D tex = asset as Texture2D;
			m_Icon.sprite = Sprite.Create(tex, m_Icon.sprite.rect, m_Icon.sprite.pivot);
		} else {
			m_Icon.sprite = null;
		}
	}

	public void SetInfo(string name, string icon, Color color)
	{
		m_AltarName.text = name;

		m_LoopParticle.startColor = color;

		// The clicked effect uses the same color but with alpha fixed at 109 out of 255.
		Color32 c = (Color32)color;

		c.a = 109;
		m_ClickedParticle.startColor = c;

		var imageAssetName = "altar_" + icon;

		string path;
		// The texture is loaded synchronously, and the sprite covers the whole texture with a
		// centered pivot.
		var tex = Global.GetLoadAssetsSync().LoadAsset<Texture2D>(imageAssetName, "sprite", out path);
		var sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

		m_Icon.sprite = sprite;
	}



	/// <summary>
	/// Start sets the opposite state, with the looping effect on and the clicked effect off.
	/// </summary>
	public void ClickIt()
	{
		m_ClickedParticle.gameObject.SetActive(true);
		m_LoopParticle.gameObject.SetActive(false);

		m_ClickedParticle.Play ();
	}

	void CallbackFor(Texture2D sprite)
	{
		m_Icon.sprite = Sprite.Create(sprite, m_Icon.sprite.rect, m_Icon.sprite.pivot);
	}
}
}
