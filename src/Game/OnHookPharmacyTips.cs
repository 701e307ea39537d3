/*
 * Popup for one pharmacy queue entry that shows its recipe's product and lets the player change
 * how many times it runs. The count is edited locally and written back through
 * m_parent.SetItemTimes only when OK is pressed; closing discards it.
 */
using UnityEngine;
using Beltefen;

namespace Game{
	public class OnHookPharmacyTips : MonoBehaviour {
		public UILabel m_itemname;
		public UISprite m_icon;
		public UILabel m_material;
		public UILabel m_description;
		public UILabel m_timeslabel;
		public PharmacyView m_parent;
		private int m_times;
		private int m_index;

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
	
		}

		void OnEnable()
		{
	
		}

		void OnDisable()
		{
		
		}
		
		public void ShowPharmacyTips(PharmacyRecipeListData onhookdata,int index)
		{
			Recipe recipedata = Game.pharmacyRecipemgr.GetRecipe(onhookdata.id);
			// Lookup failures log and return before the panel is activated, so nothing is shown.
			if (recipedata == null)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "PhymacySummary::SetOnhookData no Recipe for " + onhookdata.id);
				return;
			}
			ItemData item = Game.itemmgr.GetItemData(recipedata.m_Product);
			if (item == null)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "PhymacySummary::SetActorData no EquipData for " + recipedata.m_Product);
				return;
			}
			gameObject.SetActive(true);

			m_times = onhookdata.times;
			m_index = index;
			m_itemname.text = item.name;
			m_icon.spriteName = item.icon;
			m_description.text = item.description;
			m_material.text = "材料" + recipedata.GetMaterial();
			m_timeslabel.text = m_times.ToString();

		}

		//Responded
		public void Add()
		{
			m_times ++;
			m_timeslabel.text = m_times.ToString();
		}

		//Responded
		public void Sub()
		{
			// The count floors at 0; Add has no upper limit.
			if (m_times <= 0) {
				return;
			}
			m_times --;
			m_timeslabel.text = m_times.ToString();
		}

		//Responded
		public void OnCloseClicked()
		{
			gameObject.SetActive(false);
		}

		public void OnclickedOk()
		{
			m_parent.SetItemTimes (m_index, m_times);
			this.gameObject.SetActive (false);
		}
	}
}
