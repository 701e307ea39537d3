/*
 * Edits an actor's potion-use rules: slot 0 is the HP potion and slots 1 to m_BuffMedic.Length map
 * to the buff widgets. SetCurrentActor first saves the previously shown own actor through
 * OnMedicOptionChanged, then loads the new actor's settings into the widgets. Hyper actors come
 * from Game.hyper and are shown read-only, with the widgets disabled and every edit or save path
 * returning early. OnDisable saves as well. OnBuffMedicClicked opens an item selector filtered to
 * one potion type, or offers a store or pharmacy dialog when the bag has none. onItemSelected
 * writes the picked config id into the widget.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Beltefen;
using AppUtils;

namespace Game
{	
	public class ActorMedicInfo : MonoBehaviour 
	{
		public  UILabel				m_Title;		

		public  HpMedicInActorInfo	m_HpMedic;
		public  MedicInActorInfo[]  m_BuffMedic;

		private int					m_CurrentBuffMedicIndex = 0;
		
		private ItemSelectList		m_MedicSelectList;

		private ulong				m_CurrentActorGuid = UInt64.MaxValue;

		private bool				m_Initialed = false;

		private MainSceneManager	m_MainSceneManager;

		/// <summary>
		/// True while a Game.hyper actor is shown. It blocks every click handler and
		/// OnMedicOptionChanged, so that actor's rules are never written.
		/// </summary>
		private bool				m_IsHyper = false;

		/// <summary>
		/// Dialog opened by OnBuffMedicClicked; the confirm callbacks destroy it after opening
		/// their panel.
		/// </summary>
		private GameObject			m_Dialog;
		
		private void Awake() 
		{
			m_MainSceneManager = Camera.main.GetComponent<MainSceneManager> ();
		}
		
		private void Start()
		{
		}
		
		private void Update()
		{
		}

		/// <summary>
		/// Leaving the panel saves the current own actor's rules. The guid is then reset, so a
		/// second disable or the next SetCurrentActor does not save again.
		/// </summary>
		private void OnDisable()
		{
			if (m_CurrentActorGuid == UInt64.MaxValue)
				return;

			OnMedicOptionChanged();

			m_CurrentActorGuid = UInt64.MaxValue;
		}

		public void		SetCurrentActor(ulong guid, bool isHyper)
		{
			this.gameObject.SetActive (true);
			// Rewinding, sampling, stopping and replaying restarts the fade-in from its first
			// frame, even if the animation is already running.
			this.GetComponent<Animation> ().Rewind ("WidgetFadeIn");
			this.GetComponent<Animation> ().Play ("WidgetFadeIn");
			this.GetComponent<Animation> ().Sample ();
			this.GetComponent<Animation> ().Stop ("WidgetFadeIn");
			this.GetComponent<Animation> ().Play ("WidgetFadeIn");

			ActorData avatar = null;

			// Saves the outgoing actor's rules before m_CurrentActorGuid is overwritten. This is
			// skipped when the outgoing actor was a hyper actor, because those are never saved.
			if (!m_IsHyper && m_CurrentActorGuid != UInt64.MaxValue) {
				avatar = Game.actors.FindActor(m_CurrentActorGuid);
				if (avatar != null)
				{
					OnMedicOptionChanged();
				}
			}

			m_IsHyper = isHyper;
			m_CurrentActorGuid = guid;
			if (isHyper) {
				avatar = Game.hyper.GetActor (guid);
				// The title is only set when the guid was found.
				if (avatar != null)
					m_Title.text = "查看[ff7900]" + avatar.name + "[-]的药水使用规则";
			} else {
				avatar = Game.actors.FindActor (guid);
				if (avatar != null)
					m_Title.text = "设置[ff7900]" + avatar.name + "[-]的药水使用规则";
			}

			if (avatar != null)
			{
				m_Initialed = true;				
				int cfg_id;
				m_HpMedic.SetWhenToUse(avatar.GetUseMedicWhenToUse(0));
				// Actor slot i feeds m_BuffMedic[i - 1]; for example, two widgets read slots 1 and
				// 2. Slot 0, the HP potion, only carries a when-to-use value.
				for (int i = 1; i <= m_BuffMedic.Length; i++)
				{
					cfg_id = avatar.GetUseMedicConfigId(i);
					m_BuffMedic[i - 1].SetMedicConfigId(cfg_id);
					m_BuffMedic[i - 1].SetWhenToUse(avatar.GetUseMedicWhenToUse(i));
				}
			}
			
			// The widgets are enabled or disabled even when the guid was not found and their
			// values were left unchanged.
			m_HpMedic.EnableIt (!isHyper);
			for (int i = 1; i <= m_BuffMedic.Length; i++)
			{
				m_BuffMedic[i - 1].EnableIt(!isHyper);
			}
		}

		public	void		OnBuffMedicClicked(int index, int configIndex)
		{
			if (m_IsHyper)
				return;

			m_CurrentBuffMedicIndex = index;
			// The potion type is the widget index plus 2. Index 0 uses type 2 and offers the
			// store. Index 1 uses type 3 and offers the pharmacy if that module is open, otherwise
			// a notice. Any other index shows an unknown-type notice. Type 1 is the HP potion,
			// used in OnInstanceHpMedicClicked.
			List<Item> medics = Game.bag.GetPotionByType (m_CurrentBuffMedicIndex + 2);

			int medic_number = medics.Count;
			if (medic_number == 0) {				
				string noitem = null;
				UiManager ui = Global.GetUiManager();
				if (m_CurrentBuffMedicIndex + 2 == 2)
					m_Dialog = ui.Dialog ("购买药水", "没有战斗药水了，打开商店进行购买么？", DialogBox.Type.Ask, 2, 
                        ConfirmBuyPotion, "确认", null, "取消");
				else if (m_CurrentBuffMedicIndex + 2 == 3)
				{
					if (Game.player.m_ModuleOpener.CheckCondition(ModuleOpener.ModuleNameOfGame.PHARMCY)) {
						m_Dialog = ui.Dialog ("制造药水", "没有附加药水了，打开制药房进行制造？", DialogBox.Type.Ask, 2,
                            ConfirmMakePotion, "确认", null, "取消");
					}
					else {
						noitem = "没有附加药水";
					}
				}
				else
					noitem = "未知药水类型";
				if (noitem != null) {
					Global.GetMainUi().SendNotifyMessage (noitem);
					
				}
				return;
			}
			GameObject go = Global.GetUiManager ().OpenPanel (UI_NAME.ITEM_SELECTOR);
			m_MedicSelectList = go.GetComponent<ItemSelectList> ();
			// The handler is removed in onItemSelected once an item is picked.
			m_MedicSelectList.OnSelectItemClieked += onItemSelected;		
			m_MedicSelectList.OnShow (ItemSelectList.ItemOpType.e_Potion, UInt64.MaxValue, (int)m_CurrentBuffMedicIndex, "选择药水", m_CurrentBuffMedicIndex + 2);
		}

        void ConfirmBuyPotion(GameObject go)
        {
            GameObject store = Global.GetUiManager().OpenPanel(UI_NAME.GOLD_STORE);
            GoldStore gs = store.GetComponent<GoldStore>();
            gs.SetType(MarketType.e_potion_market);
            if (m_Dialog)
                MonoBehaviour.Destroy(m_Dialog);
        }

        void ConfirmMakePotion(GameObject go)
        {
            GameObject pharm = Global.GetUiManager().OpenPanel(UI_NAME.PHARMACY_VIEW);
            PharmacyView view = pharm.GetComponent<PharmacyView>();
            view.Show();
            if (m_Dialog)
                MonoBehaviour.Destroy(m_Dialog);
        }

		/// <summary>
		/// Only acts when the bag holds no type-1 potions: it opens the gold store on the potion
		/// market. Otherwise it does nothing.
		/// </summary>
		public void		OnInstanceHpMedicClicked()
		{
			if (m_IsHyper)
				return;

			List<Item> medics = Game.bag.GetPotionByType (1);
			if (medics.Count == 0) {
				GameObject store = Global.GetUiManager ().OpenPanel (UI_NAME.GOLD_STORE);
				GoldStore gs = store.GetComponent<GoldStore> ();
				gs.SetType (MarketType.e_potion_market);
				return;
			}
		}

		private void	onItemSelected(ItemSelectList.ItemOpType itemType, ulong desGuid, ulong srcGuid, int slotIndex, int cfgIndex)
		{			
			// Only the widget is updated here. The actor's rules are written later, when
			// OnMedicOptionChanged runs on an actor switch or on disable.
			m_BuffMedic[m_CurrentBuffMedicIndex].SetMedicConfigId (cfgIndex);
			m_MedicSelectList.OnSelectItemClieked -= onItemSelected;			
			
			Global.GetUiManager ().ClosePanel (UI_NAME.ITEM_SELECTOR);
		}

		/// <summary>
		/// Reads every widget back into the actor and then persists once. Returns without doing
		/// anything for hyper actors or an unknown guid.
		/// </summary>
		public void		OnMedicOptionChanged()
		{
			if (m_IsHyper)
				return;
			
			ActorData avatar = Game.actors.FindActor (m_CurrentActorGuid);
			if (avatar != null)
			{
				// The HP slot is always stored with config id -1; only its when-to-use value comes
				// from the widget.
				int cfgid = -1;
				int when_to_use = 0;
                when_to_use = (int)m_HpMedic.GetWhenToUse();
				avatar.SetUseMedicOption(0, cfgid, when_to_use);
				for (int i = 1; i <= m_BuffMedic.Length; i++)
				{
                    cfgid = (int)m_BuffMedic[i - 1].GetConfigId();
					when_to_use = (int)m_BuffMedic[i - 1].GetWhen2Use();
					avatar.SetUseMedicOption(i, cfgid, when_to_use);
				}
				avatar.SaveUseMedicOption();
			}
		}
	}
}
