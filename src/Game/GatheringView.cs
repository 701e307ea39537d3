/*
 * Drives the gathering panel for slot m_index. It shows the slot's pets as head, add or lock
 * slots, builds one GatheringItem row per material the player's level allows, and shows total and
 * remaining power. While enabled, it listens to the onhook manager's gathering item and pet list
 * events and redraws only the affected part plus the power labels. Clicking an add or head slot
 * opens the pet selector, and the chosen ids are sent as an OnhookPetList message. OnBeginOnHook
 * runs OnSavePetList first and then sends BeginOnhook.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;
namespace Game
{
	public class GatheringView : MonoBehaviour {
		int m_index;
		int m_onhookid;
		// Use this for initialization
		void Start () {
			// Start runs after the first OnEnable, so the Show triggered there happens before this
			// reference is cached.
			m_MainSceneManager = Camera.main.GetComponent<MainSceneManager>();
		}

		void OnEnable()
		{
			// These handlers are removed again in OnDisable, so a hidden panel stops redrawing.
			// Show then draws the full state at once, because the handlers only react to later
			// updates.
			Game.onhook.onhookGatherItemUpdate += UpdateOnhookItemList;
			Game.onhook.OnHookPetListUpdate += UpdateOnhookPetList;
			Show ();
		}

		void OnDisable()
		{
			Game.onhook.onhookGatherItemUpdate -= UpdateOnhookItemList;
			Game.onhook.OnHookPetListUpdate -= UpdateOnhookPetList;
		}

		void OnDestroy()
		{

		}

		void Update () {

		}

		public void UpdateOnhookItemList()
		{
			ShowOnhookItemList ();
			ShowPower ();
		}

		public void UpdateOnhookPetList()
		{
			ShowMonsterPetList ();
			ShowPower ();
		}

		/// <summary>
		/// Rows must be rebuilt by ResetOnhookItemList before UpdateOnhookItemList, which only
		/// refreshes the GatheringItem children already in the grid.
		/// </summary>
		public void Show(){
			ShowMonsterPetList ();
			ResetOnhookItemList ();
			UpdateOnhookItemList ();
			ShowBuildLevel ();
		}

		public void ShowBuildLevel()
		{
			m_BuildLevelUp.SetBuildInfo (BUILD_TYPE.BUILD_GATHERING);
		}

		public void ResetOnhookItemList(){
			// The loop ends only because each NGUITools.Destroy call takes the child off the
			// parent right away. Unity's Object.Destroy on its own is deferred to the end of the
			// frame.
			while (m_PowerDispatchList.transform.childCount > 0)
			{
				NGUITools.Destroy(m_PowerDispatchList.transform.GetChild(0).gameObject);
			}
			//...就是仅仅为了让子节点解除父亲关系.
			m_PowerDispatchList.transform.DetachChildren();
			//..避免竟然有引用,清空之
			List<Transform> grid = m_PowerDispatchList.GetChildList();
			grid.Clear();
			Dictionary<int,GatheringMaterial> materials = Game.GatheringMaterialmgr.GetAllGatheringMaterial();
			foreach(var pair in materials)
			{
				// Materials whose required player level is above the current level get no row. For
				// example, a material needing level 10 is hidden for a level 8 player.
				if (pair.Value.player_level > Game.player.Level) {
					continue;
				}
				GameObject go = NGUITools.AddChild(m_PowerDispatchList.gameObject, m_GatheringItemPrefab);
				GatheringItem data = go.transform.GetComponent<GatheringItem>();
				if(data != null)
				{
					// Each row is bound to the slot index and the material's dictionary key.
					data.SetItem(m_index,pair.Key);
				}
			}
			m_PowerDispatchList.Reposition ();
		}

		public void ShowOnhookItemList()
		{
			List<Transform> array = m_PowerDispatchList.GetChildList();
			foreach(var v in array)
			{
				GatheringItem data = v.transform.GetComponent<GatheringItem>();
				if(data != null)
				{
					data.UpdateItem();
				}
			}
		}

		public void ShowMonsterPetList()
		{
			while (m_MonsterListGridRoot.transform.childCount > 0)
			{
				NGUITools.Destroy(m_MonsterListGridRoot.transform.GetChild(0).gameObject);
			}
			//...就是仅仅为了让子节点解除父亲关系.
			m_MonsterListGridRoot.transform.DetachChildren();
			//..避免竟然有引用,清空之
			List<Transform> grid = m_MonsterListGridRoot.GetChildList();
			grid.Clear();

			int count = 0;
			// Slots are filled in three passes toward a running count: assigned pets as heads,
			// then add slots until the count reaches 1 + m_AddGatheringPetUp, then lock slots
			// until 3. One pet with m_AddGatheringPetUp 1 gives head, add, lock. No pets with 0
			// gives add, lock, lock. Pets with no data are skipped and not counted.
			foreach(var petid in Game.onhook.m_GatheringContainer[m_index].m_GatheringPetlist)
			{
				MonsterPetData pet = Game.monsterpets.FindMonsterPet(petid);
				if(pet == null)
					continue;
				GameObject go = NGUITools.AddChild(m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
				HeadInOnhook data = go.transform.GetComponent<HeadInOnhook>();
				if(data != null)
				{
					data.SetPet(HeadInOnhook.OnHookHeadType.ONHOOKHEAD_HEAD,pet.m_HeadIcon,petid);
					data.OnAddHookPet += OnAddPet;
				}
				count++;
			}
			for (; count < (1 + Game.player.m_AddGatheringPetUp); count++) {
				GameObject go = NGUITools.AddChild (m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
				HeadInOnhook data = go.transform.GetComponent<HeadInOnhook> ();
				if (data != null) {
					data.SetPet (HeadInOnhook.OnHookHeadType.ONHOOKHEAD_ADD, string.Empty);
					data.OnAddHookPet += OnAddPet;
				}
			}
			 
			for (; count < 3; count++) {
				GameObject go = NGUITools.AddChild (m_MonsterListGridRoot.gameObject, m_MonsterListItemPrefab);
				HeadInOnhook data = go.transform.GetComponent<HeadInOnhook> ();
				if (data != null) {
					// Lock slots are also subscribed, but HeadInOnhook never raises the event for
					// them.
					data.SetPet (HeadInOnhook.OnHookHeadType.ONHOOKHEAD_LOCK, string.Empty);
					data.OnAddHookPet += OnAddPet;
				}
			}
			m_MonsterListGridRoot.Reposition ();

		}

		public void ShowPower(){
			m_TotalPower.text = Game.onhook.GetGatheringItemTotalPower (m_index).ToString();
			m_RemainPower.text = Game.onhook.GetGatheringItemRemainPower (m_index).ToString ();
		}

		//UI
		public UILabel m_TotalPower;
		public UILabel m_RemainPower;
		private MainSceneManager m_MainSceneManager;
		private float t;
		private MonsterSelectList m_MonsterSelectList;
		public UIGrid m_PowerDispatchList;
		public GameObject m_GatheringItemPrefab;
		public UIGrid	m_MonsterListGridRoot;
		public GameObject m_MonsterListItemPrefab;
		public BuildLevelUp m_BuildLevelUp;

		public void OnEventMonsterPetList(List<int> petids){
			// The handler is unsubscribed first, so one selector session calls back once. Lists
			// longer than 4 ids are dropped without sending anything.
			m_MonsterSelectList.OnSelectMonsterPet-=OnEventMonsterPetList;
			if (petids.Count > 4) {
				return;
			}
			OnhookPetList msg = new OnhookPetList ();
			msg.state = State.GATHERING;
			msg.index = 0;
			foreach(var petid in petids){
				msg.petids.Add(petid);
			}

			Game.network.Send (msg);
		}


		public void OnShowPet(int index)
		{
		}

		public void OnAddPet()
		{
			// Each click opens the selector in multi mode, preselecting the pets already in this
			// slot's gathering list.
			GameObject _go = Global.GetUiManager().OpenPanel(UI_NAME.MONSTERPET_SELECTOR);
			m_MonsterSelectList = _go.GetComponent<MonsterSelectList>();
			if(m_MonsterSelectList != null)
			{
				m_MonsterSelectList.OnSelectMonsterPet += OnEventMonsterPetList;
				m_MonsterSelectList.ShowMonsterList(State.GATHERING,"multi",Game.onhook.m_GatheringContainer[m_index].m_GatheringPetlist);
			}
		}

		public void OnSavePetList()
		{
			var onhook_cell = Game.onhook.GetOnHookCellByState(State.GATHERING,m_index);
			// Clearing is allowed only when the cell's m_OnHookID is -1. Any other value shows a
			// notice and sends nothing.
			if (onhook_cell.m_OnHookID != -1) {
				string describe = "请先结束当前制药,才能清空队列";
				Global.GetMainUi().SendNotifyMessage(describe);
				return;
			}
			OnhookPetList msg = new OnhookPetList ();
			msg.state = State.GATHERING;
			msg.index = 0;
			Game.network.Send (msg);
		}

		public void OnBeginOnHook(){
			// OnSavePetList may return early with a notice, but BeginOnhook is sent either way.
			OnSavePetList ();
			BeginOnhook msg = new BeginOnhook ();
			msg.index = 0;
			msg.state = State.GATHERING;
			Game.network.Send (msg);
		}

		private string GetTotalTime(GatheringCell Gather){
			return string.Empty;
		}

		public void OnCloseClicked()
		{
			Global.GetUiManager().ClosePanel(UI_NAME.GATHERING_VIEW);
		}

	}
}
