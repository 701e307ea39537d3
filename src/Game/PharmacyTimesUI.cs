/*
 * Dialog for adding a recipe to the pharmacy queue with a run count. ShowItem resolves the
 * recipe's product, shows it with a count of 1 and remembers the recipe id. The count lives only
 * in the m_times label: plus and minus parse and rewrite it, and OK parses it once more and passes
 * it to m_parent.addItem.
 */
using UnityEngine;

namespace Game
{
	public class PharmacyTimesUI : MonoBehaviour {
		public ItemInOnhook m_OnHookItem;
		public UILabel m_pharmacyname;
		public UILabel m_times;
		public PharmacyView m_parent;
		private int m_onhookid;

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		public void ShowItem(int onhookid){
			Recipe recipedata = Game.pharmacyRecipemgr.GetRecipe(onhookid);
			// Failed lookups log and return before activation, so the dialog stays closed.
			if (recipedata == null)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "PharmacyTimesUI::ShowItem no Recipe for " + onhookid);
				return;
			}
			
			ItemData itemdata = Game.itemmgr.GetItemData(recipedata.m_Product);
			if (itemdata == null)
			{
				Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "PharmacyTimesUI::ShowItem no ItemData for " + recipedata.m_Product);
				return;
			}
			m_pharmacyname.text = itemdata.name;
			m_OnHookItem.SetCurItemInOnHook(itemdata, 1);
			m_times.text = "1";
			m_onhookid = onhookid;
			gameObject.SetActive (true);
		}

		//respond
		public void OnOkClicked()
		{
			int times;
			bool success = int.TryParse(m_times.text, out times);
			// If the label does not parse, the dialog closes without adding anything; a count of 0
			// is still passed on.
			if (success)
			{
				m_parent.addItem(m_onhookid, times);
			}
			else
			{
				
			}
			gameObject.SetActive(false);
		}
		//respond
		public void OnPlusClicked()
		{
			int times;
			bool success = int.TryParse(m_times.text, out times);
			if (success)
			{
				times += 1;
				m_times.text = times.ToString();
			}
			else
			{
				
			}
		}
		//respond
		public void OnMinusClicked()
		{
			int times;
			bool success = int.TryParse(m_times.text, out times);
			if (success)
			{
				// Minus stops at 0, while plus has no cap.
				if (times > 0)
				{
					
					times -= 1;
					m_times.text = times.ToString();
				}
				
			}
		    else
			{
				
			}
		}
	}
}
