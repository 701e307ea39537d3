/*
 * One pet row in MonsterSelectList, showing head, name, state and ability. Clicking flips its
 * toggle and reports the new value and pet id to m_parent, which MonsterSelectList sets when it
 * creates the row.
 */
using UnityEngine;

namespace Game
{
	public class MonsterPetInSelectList : MonoBehaviour {
		public UISprite m_head;
		public UILabel m_petname;
		public UILabel m_state;
		public UILabel m_abilityname;
		public UILabel m_abilitylevel;

		public int m_petid;
		public UIToggle m_CheckMark;
		public MonsterSelectList m_parent;


		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}
		public void OnIconClicked(){
			string describe = "暂不开放！";
			Global.GetMainUi().SendNotifyMessage(describe);
		}

		public void OnClicked(){
			m_CheckMark.value = !m_CheckMark.value;
			m_parent.OnItemSelected (m_CheckMark.value, m_petid);
		}
	}
}
