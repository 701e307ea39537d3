/*
 * Lists pets able to work in a given on-hook state and lets the player pick one or several.
 * ShowMonsterList must run after the panel is enabled, since OnEnable and OnDisable reset the
 * counters it adds to. In single mode a row click fires OnSelectMonsterPet with that id and closes
 * the panel. In multi mode, rows toggle, unchecked boxes disappear once the cap is reached, and OK
 * fires the event with all checked ids.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
	public class MonsterSelectList : MonoBehaviour {
		public delegate void PlayerMonsterPetSelectClick(List<int> petids); 
		public event PlayerMonsterPetSelectClick OnSelectMonsterPet; 
		public UIGrid m_ListGridRoot;
		public GameObject m_ListItemPrefab;
		public GameObject m_ButtonOk;
		private int m_MaxCount = 1;
		private int m_CurrentCount;
		private string m_Mode;

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		void OnEnable()
		{
			m_CurrentCount = 0;
			m_MaxCount = 1;
		}

		void OnDisable()
		{
			m_CurrentCount = 0;
			m_MaxCount = 1;
		}

		public void ShowMonsterList(State state_,string mode = "single", List<int> PreSelected = null)
		{
			m_Mode = mode;
			// The cap is 1 plus the player's bonus for this state; for example, a bonus of 2
			// allows 3 checked pets.
			m_MaxCount+=Game.player.Get_MonsterPetUp(state_);

			while (m_ListGridRoot.transform.childCount > 0)
			{
				NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
			}
			//...就是仅仅为了让子节点解除父亲关系.
			m_ListGridRoot.transform.DetachChildren();
			//..避免竟然有引用,清空之
			List<Transform> grid = m_ListGridRoot.GetChildList();
			grid.Clear();

			int count = Game.monsterpets.GetCount();
			// With no pets, the grid stays empty and nothing else is set up, including the OK
			// button.
			if(count == 0)
			{
				Game.GameLogError("no monster pet");
				return;
			}

			if (mode == "single") {
				m_ButtonOk.gameObject.SetActive (false);
				PreSelected = null;
			} else {
				m_ButtonOk.gameObject.SetActive (true);
			}

			List<MonsterPetData> all = Game.monsterpets.Get_AllMonsterPet();
			foreach(var pet  in all){
				int ablvel = pet.GetAbilityLevel(state_);
				var petstate = Game.onhook.GetPetInOnhookList(pet.m_id);

				// A pet is listed only if its ability for this state is above 0 and it is either
				// resting or already assigned to this same state.
				if( ablvel > 0 && (petstate == State.REST || petstate == state_)){
					GameObject go = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
					MonsterPetInSelectList data = go.GetComponent<MonsterPetInSelectList>();
					if(data != null)
					{
						data.m_abilitylevel.text = ablvel.ToString();
						data.m_abilityname.text = pet.GetAbilityName(state_);
						data.m_state.text = Game.onhook.state_string(petstate);
						data.m_head.spriteName = pet.m_HeadIcon;
						data.m_petname.text = pet.m_Name;
						data.m_petid = pet.m_id;
						data.m_parent = this;

						if (mode == "single") {
							data.m_CheckMark.gameObject.SetActive (false);
						} else if (PreSelected != null) {
							// Preselected pets start checked and count toward the cap; preselected
							// ids that are not listed are ignored.
							if (PreSelected.Contains (pet.m_id)) {
								var checkmark = data.m_CheckMark.GetComponent<UIToggle> ();
								checkmark.value = true;
								m_CurrentCount++;
							}
						}
					}
				}
			}
			if (count > 0)
			{
				m_ListGridRoot.Reposition();
				if (mode != "single") {
					// If the preselection already fills the cap, unchecked boxes are hidden at
					// once.
					if (m_CurrentCount >= m_MaxCount) {
						EnableAll (false);
					}
				}
			}
		}

		private void EnableAll(bool enable)
		{
			List<Transform> array = m_ListGridRoot.GetChildList ();
			foreach (var v in array) {
				MonsterPetInSelectList data = v.GetComponent<MonsterPetInSelectList> ();
				// Disabling affects only unchecked rows, so checked pets can still be unchecked;
				// enabling restores every row.
				if (!enable) {
					if (!data.m_CheckMark.value) {
						data.m_CheckMark.enabled = false;
						data.m_CheckMark.gameObject.SetActive (false);
					}
				} else {
					data.m_CheckMark.enabled = true;
					data.m_CheckMark.gameObject.SetActive (true);
				}
			}
		}

		public void OnItemSelected(bool selected, int petid){
			if (m_Mode == "single") {
				List<int> petids = new List<int> ();
				petids.Add (petid);
				if (OnSelectMonsterPet != null) {
					OnSelectMonsterPet (petids);
				}
				OnCancelClicked ();
			} else {
				if (selected) {
					m_CurrentCount++;
					if (m_CurrentCount >= m_MaxCount) {
						EnableAll (false);
					}
				} else {
					// The comparison happens before the decrement. With a cap of 3 and 3 checked,
					// unchecking one sees 3, restores all boxes, then drops the count to 2.
					if (m_CurrentCount == m_MaxCount) {
						EnableAll (true);
					}
					m_CurrentCount--;
				}
			}
		}

		public void OnOkClicked()
		{
			List<int> petids = new List<int> ();
			List<Transform> array = m_ListGridRoot.GetChildList ();
			foreach (var v in array) {
				MonsterPetInSelectList data = v.GetComponent<MonsterPetInSelectList> ();
				if (data.m_CheckMark.value) {
					petids.Add (data.m_petid);
				}
			}
			if (OnSelectMonsterPet != null) {
				OnSelectMonsterPet (petids);
			}
			OnCancelClicked ();
		}

		public void OnCancelClicked()
		{
			Global.GetUiManager().ClosePanel(UI_NAME.MONSTERPET_SELECTOR);
		}
	}
}
