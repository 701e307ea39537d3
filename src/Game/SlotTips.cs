/*
 * Asks for confirmation before opening a slot on a piece of equipment. ShowTips records the
 * equipment and slot index, and shows how many of item 100007028 the bag holds against a cost of
 * one. OnOk sends EquipOpenSlot for them and closes the panel.
 */
using UnityEngine;

namespace Game
{
	public class SlotTips : MonoBehaviour
	{
		public UILabel m_Cost;
		public UISprite m_Icon;

		public Equipment m_CurEquip;
		public int m_SlotIndex;
		
		void Start ()
		{

		}

		void Update ()
		{

		}

		void OnEnable()
		{

		}

		void OnDisable()
		{

		}

		//按钮
		public void OnCloseClicked()
		{
			UiManager uiMgr = Global.GetUiManager();
			uiMgr.ClosePanel(UI_NAME.SLOT_TIPS);
		}

		public void ShowTips(Equipment equip, int slotId)
		{
			// On null equipment or slot -1 nothing changes, so the previous equipment and slot
			// remain for OnOk.
			if (equip == null || slotId == -1)
			{
				return;
			}

			m_CurEquip = equip;
			m_SlotIndex = slotId;

			int count = Game.bag.GetItemCountByID(100007028);
			if (count >= 1)
			{
				m_Cost.color = Color.green;
			}
			else
			{
				m_Cost.color = Color.red;
			}
			// With 3 in the bag the label reads 3/1 in green. With 0 it reads 0/1 in red.
			m_Cost.text = count + "".ToString()+"/1";
			m_Icon.spriteName = "SlotGem";
		}

		//----------------
		// Icon上点击事件
		//----------------
		public void OnIconClick()
		{
			Game.bag.OnShowItemTips(100007028);
		}

		public void OnOk()
		{
			Beltefen.EquipOpenSlot msg = new Beltefen.EquipOpenSlot();
			msg.guid = m_CurEquip.guid;
			msg.index = m_SlotIndex;
			msg.is_equiped = m_CurEquip.IsEquipedToActor();
			Game.network.Send(msg);

			OnCloseClicked();
		}
	}
}
