/*
 * One cell in on-hook lists that can show an item, quest or piece of equipment, with icon,
 * background and optional count or level badges. ResetItemInOnHook empties the cell, and the Set*
 * methods show delete instead of add. SetCurItemInOnHook hides both buttons.
 * SetCurQuestingInonHook and SetCurEquipmentInOnHook change only icon, background and level text,
 * and keep whatever else the cell showed before.
 */
using UnityEngine;

namespace Game
{
	public class ItemInOnhook : MonoBehaviour {
		public UISprite m_LevelBackground;
		public UILabel m_Level;
		public UISprite m_CountBackground;
		public UILabel m_Count;
		public UISprite m_Icon;
		public UISprite m_Background;
		public UIButton m_add;
		public UIButton m_delete;
		public int index;

		// Use this for initialization
		void Start () {

		}

		// Update is called once per frame
		void Update () {
		
		}
			
		public void Show_(bool show){
			m_Icon.gameObject.SetActive (show);		
		}

		/// <summary>
		/// The empty state shows add only: delete and both badges are hidden, the icon is cleared
		/// and the background is plain white.
		/// </summary>
		public void ResetItemInOnHook(){
			m_add.gameObject.SetActive (true);
			m_delete.gameObject.SetActive (false);
			m_LevelBackground.gameObject.SetActive (false);
			m_CountBackground.gameObject.SetActive (false);
			m_Icon.spriteName = null;
			m_Background.spriteName = "item_back_white";
		}

		public void SetItemInOnHook(ItemData i,int count){
			m_add.gameObject.SetActive (false);
			m_delete.gameObject.SetActive (true);
			m_LevelBackground.gameObject.SetActive (false);
			// A count of 0 or less leaves the count badge and its text untouched, so a badge from
			// an earlier call stays visible unless the cell was reset.
			if (count > 0) {
				m_CountBackground.gameObject.SetActive (true);
				m_Count.text = count.ToString();
			}
			m_Icon.spriteName = i.icon;
			m_Background.spriteName = "item_back_white";
		}

		public void SetQuestingInonHook(Quest q)
		{
			m_add.gameObject.SetActive (false);
			m_delete.gameObject.SetActive (true);
			m_CountBackground.gameObject.SetActive (false);
			m_Icon.spriteName = q.m_Icon;
			m_Background.spriteName = "item_back_white";
		}

		/// <summary>
		/// Equipment is the only case whose background comes from its quality rather than the fixed
		/// white sprite.
		/// </summary>
		public void SetEquipmentInOnHook(EquipmentData e){
			m_add.gameObject.SetActive (false);
			m_delete.gameObject.SetActive (true);
			m_CountBackground.gameObject.SetActive (false);
			m_LevelBackground.gameObject.SetActive (true);
			m_Level.text = "Lv" + e.level.ToString();
			m_Icon.spriteName = e.icon;
			m_Background.spriteName = Game.equipmentmgr.GetBackgroundByQuality(e.quality);
		}

		public void SetCurItemInOnHook(ItemData i,int count){
			m_add.gameObject.SetActive (false);
			m_delete.gameObject.SetActive (false);
			m_LevelBackground.gameObject.SetActive (false);
			if (count > 0) {
				m_CountBackground.gameObject.SetActive (true);
				m_Count.text = count.ToString();
			}
			m_Icon.spriteName = i.icon;
			m_Background.spriteName = "item_back_white";
		}

		public void SetCurQuestingInonHook(Quest q)
		{
			m_Icon.spriteName = q.m_Icon;
			m_Background.spriteName = "item_back_white";
		}

		public void SetCurEquipmentInOnHook(EquipmentData e){
			m_Level.text = "Lv" + e.level.ToString();
			m_Icon.spriteName = e.icon;
			m_Background.spriteName = Game.equipmentmgr.GetBackgroundByQuality(e.quality);
		}
	}
}
