/*
 * Drives a tabbed actor panel with equipment, medic, skill and soul sub-panels plus an actor list,
 * and refreshes it lazily through a dirty flag. SetCurrentActor and the tab-click handlers only
 * record the target actor guid and tab name and set m_Dirty. The next Update then calls ShowIt,
 * which hides the other sub-panels, hands the guid to the chosen one and ticks its tab toggle.
 * Update also re-checks the red-dot badges on a timer. OnEnable shows the ChooseActor object under
 * the texture camera; OnDisable hides it and resets the guid so the next ShowIt falls back to the
 * player's first actor.
 */
using System;

using UnityEngine;

using Beltefen;
using AppUtils;

using Holoville.HOTween;

namespace Game
{
	public class ActorInfo : MonoBehaviour
	{
		public  ActorEquipmentInfo		m_EquipmentInfo;
		public  ActorMedicInfo			m_MedicInfo;
		public  ActorSkillPanel2		m_SkillInfo;
		public  SoulSetList				m_SoulInfo;
		public  ActorList				m_ActorList;

		public  UISprite			m_EquipmentRedDot;
		public  UISprite			m_SkillRedDot;
		public  UISprite			m_MedicRedDot;

		private UIInput				m_ChatInput;
		private GameObject			m_ChooseActorScene;

		/// <summary>
		/// Countdown in seconds to the next red-dot check. It starts at 0.5, so the first check
		/// comes half a second after load; after that Update resets it to 1 second.
		/// </summary>
		private float				m_Interval = 0.5f;

		/// <summary>
		/// UInt64.MaxValue means no actor is chosen; ShowIt replaces it with the player's first
		/// actor. OnDisable sets it back to this value.
		/// </summary>
		private ulong				m_CurrentActorGuid = UInt64.MaxValue;
		private ulong				m_PlayerGuid = UInt64.MaxValue;
		/// <summary>
		/// Tab name matched by the switch in ShowIt: "medic", "equipment", "skill" or "soul". Any
		/// other value only logs an error.
		/// </summary>
		private string				m_CurrentTab = "equipment";
        private bool m_Dirty = false;

		private void		Awake()
		{
			// Awake runs before OnEnable on the same object, and OnEnable needs this reference to
			// show the ChooseActor object.
			GameObject textureCam = GameObject.FindGameObjectWithTag ("TextureCamera");
			m_ChooseActorScene = textureCam.transform.Find ("ChooseActor").gameObject;
		}		
		
		private void Start()
		{
			GameObject button = GameObject.FindWithTag ("BattleTab");
			Transform frame = button.transform.Find ("Battle/DownSidePanel/Container/Chat Window/Chat Input");
			GameObject chatinput = frame.gameObject;
			m_ChatInput = chatinput.GetComponent<UIInput> ();			
		}

		/// <summary>
		/// A badge is shown only while its condition holds and its own tab is not the open one, so
		/// opening a tab hides that tab's badge. The medic badge is never switched here.
		/// </summary>
		private void CheckRedDot()
		{
			ActorData avatar = Game.actors.FindActor(m_CurrentActorGuid);
			if (avatar == null)
				return;

			if (avatar.ActorHasBetterEquipmentInBag(EquipmentSlot.EQUIPMENT_INVALID) && m_CurrentTab != "equipment") {
				m_EquipmentRedDot.gameObject.SetActive (true);
			} else {
				m_EquipmentRedDot.gameObject.SetActive (false);
			}

			if (avatar.HasNewSkill() && m_CurrentTab != "skill") {
				m_SkillRedDot.gameObject.SetActive (true);
			} else {
				m_SkillRedDot.gameObject.SetActive (false);
			}
		}
		
		private void Update()
		{
            // Deferring ShowIt to Update means several tab clicks or SetCurrentActor calls in one
            // frame produce a single refresh.
            if (m_Dirty) {
                ShowIt();
                m_Dirty = false;
            }
			
			m_Interval -= Time.deltaTime;
			if (m_Interval < 0f) {
				CheckRedDot();
				m_Interval = 1f;
			}
		}

		private void OnEnable() 
		{
            m_Dirty = true;
			m_ChooseActorScene.gameObject.SetActive (true);		
		}

		private void	OnDisable()
		{			
			if (m_ChooseActorScene != null) {
				m_ChooseActorScene.gameObject.SetActive (false);
			}

			m_CurrentActorGuid = UInt64.MaxValue;
		}

		/// <summary>
		/// Each tab toggle is the parent object of that tab's red-dot sprite, which is how ShowIt
		/// finds the toggle to tick.
		/// </summary>
		private void	SetSelected(GameObject go)
		{			
			UIToggle rb = go.GetComponent<UIToggle>();
            rb.value = true;
		}

		private void	ShowIt()
		{	
			// If the player has no actors, this returns before any panel changes. Update has
			// already been told to clear m_Dirty, so nothing is retried until the next tab click
			// or SetCurrentActor.
			if (m_CurrentActorGuid == UInt64.MaxValue) {
				if (Game.player.ActorCount <= 0) {				
					return;
				}
				m_CurrentActorGuid = Game.player [0];				
			}
			
			switch (m_CurrentTab) {
			case "medic":
				m_EquipmentInfo.gameObject.SetActive(false);
				m_SkillInfo.gameObject.SetActive(false);
				m_SoulInfo.gameObject.SetActive(false);
				m_MedicInfo.SetCurrentActor(m_CurrentActorGuid, false);
				SetSelected(m_MedicRedDot.transform.parent.gameObject);
				CheckRedDot();
				break;
			case "equipment":
				m_MedicInfo.gameObject.SetActive(false);
				m_SkillInfo.gameObject.SetActive(false);
				m_SoulInfo.gameObject.SetActive(false);
				m_EquipmentInfo.SetCurrentActor (m_CurrentActorGuid, false);
				SetSelected(m_EquipmentRedDot.transform.parent.gameObject);
				CheckRedDot();
				break;
			case "skill":
				m_MedicInfo.gameObject.SetActive(false);
				m_EquipmentInfo.gameObject.SetActive(false);
				m_SoulInfo.gameObject.SetActive(false);
				m_SkillInfo.SetCurrentActor (m_CurrentActorGuid, false);
				SetSelected(m_SkillRedDot.transform.parent.gameObject);
				CheckRedDot();
				break;
			// The soul tab passes the soul list's current glyph set along with the guid, and it
			// skips the red-dot check.
			case "soul":
				m_MedicInfo.gameObject.SetActive(false);
				m_EquipmentInfo.gameObject.SetActive(false);
				m_SkillInfo.gameObject.SetActive(false);
				m_SoulInfo.SetCurrentActor(m_SoulInfo.m_curGlyphSet, m_CurrentActorGuid, false);
				break;
			default:
				Game.GameLogError("unknown actor info tab "+m_CurrentTab);
				break;
			}

			// This runs after every case, including an unknown tab, so the actor list always shows
			// and highlights the current actor.
			m_ActorList.gameObject.SetActive (true);
			m_ActorList.OnActorClicked (m_CurrentActorGuid, ModuleOpener.ModuleNameOfGame.BASE);					
		}

		/// <summary>
		/// The tab defaults to "equipment", and an empty tabName keeps whichever tab was open. The
		/// player guid is stored as given but is replaced by the local player's guid in
		/// OnSharedClicked.
		/// </summary>
		public void		SetCurrentActor(ulong guid, ulong player_guid = UInt64.MaxValue, string tabName = "equipment")
		{				
			m_CurrentActorGuid = guid;
			m_PlayerGuid = player_guid;	
			m_Dirty = true;			
			
			if (tabName != string.Empty) {
				m_CurrentTab = tabName;
			}

			Global.GetMainUi ().m_TitleBar.OnRefreshBar ("actor", m_CurrentActorGuid);

		}

		public void		OnSoulTabClicked()
		{
			m_CurrentTab = "soul";
            m_Dirty = true;
		}

		public void		OnMedicTabClicked()
		{
			m_CurrentTab = "medic";
            m_Dirty = true;
		}

		public void		OnEquipmentTabClicked()
		{
			m_CurrentTab = "equipment";
            m_Dirty = true;
		}

		public void		OnSkillTabClicked()
		{
			m_CurrentTab = "skill";
            m_Dirty = true;
		}

		/// <summary>
		/// Inserts a link into the chat input in the form "[url=a:&lt;player guid&gt;,&lt;actor
		/// guid&gt;][&lt;actor name&gt;][/url]". The player guid is always the local player's. It
		/// then switches the main UI to the battle tab and turns on its chat toggle. If the actor
		/// is not found, nothing is inserted, but the tab switch still happens.
		/// </summary>
		public void		OnSharedClicked()
		{
			m_ChatInput.isSelected = true;

			ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
			m_PlayerGuid = Game.player.Guid;
			if (actor != null)
			{
				string slot = "[url=a:"+m_PlayerGuid+","+m_CurrentActorGuid.ToString()+"]["+actor.name+"][/url]";				
				m_ChatInput.Insert(slot);
			}

			Global.GetMainUi ().SetTab ("battle");
			GameObject button = GameObject.FindGameObjectWithTag ("BattleTab");
			Transform frame = button.transform.Find ("Battle/DownSidePanel/Container/Tabs/tabChat");
			GameObject btn = frame.gameObject;

			UIToggle rb = btn.GetComponent<UIToggle>();
			rb.value = true;
		}		
	}
}
