using UnityEngine;

namespace Game
{
	/// <summary>
	/// One icon, name and count row.
	/// </summary>
	public class ItemCount : MonoBehaviour {
		public UISprite m_Icon;
		public UILabel m_ItemName;
		public UILabel m_Count;
		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}

		public void ReSetPet(){

		}

		public void SetItem(string Icon,string Name,int Count)
		{
			
			m_Icon.spriteName = Icon;
			m_ItemName.text = Name;
			// Count is shown as a number with no formatting or bounds.
			m_Count.text = Count.ToString();
		}
		public void OnClickItem()
		{

		}

	}
}
