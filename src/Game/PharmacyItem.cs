using UnityEngine;

namespace Game
{
	/// <summary>
	/// Recipe row: icon, name, "x times" and description.
	/// </summary>
	public class PharmacyItem : MonoBehaviour {
		public UISprite m_Icon;
		public UILabel m_PharmacyName;
		public UILabel m_Times;
		public UILabel m_Info;
		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}

		public void SetItem(ItemData Data,int times)
		{
			m_Icon.spriteName = Data.icon;
			m_PharmacyName.text = Data.name;
			m_Times.text = "x " + times.ToString();
			m_Info.text = Data.description;
		}
	}
}
