/*
 * One row of the gathering panel, showing a material's name, owned count, donated power and
 * per-minute output, with a slider the player drags to change the donation. SetItem stores the
 * slot index and item config id, then calls UpdateItem. UpdateItem reads the slot's total and
 * donated power from Game.onhook and the per-unit cost from Game.GatheringMaterialmgr, then caches
 * m_Cost and m_Donated. OnSliderSlide turns the slider position into a power amount, limits it by
 * the cached cost and the remaining power, and writes it back through SetGatheringItemDonatePower.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
	public class GatheringItem : MonoBehaviour {

		public UILabel m_GatheringItemName;
		public UILabel m_NowHave;
		public UILabel m_DonatedPower;
		public UILabel m_Effect;
		public UISprite m_Icon;
		public UISlider m_Slider;
		public UISprite m_SliderThumb;
		[HideInInspector]
		public int m_ItemConfigId = -1;

		private int m_Cost;
		private int m_Donated;
		private int m_index;

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		/// <summary>
		/// The thumb is translucent green when the remaining power covers at least one cost unit,
		/// and solid red otherwise.
		/// </summary>
		private void CheckSliderThumb(int remainPower) {
			if (m_Cost <= remainPower) {
				m_SliderThumb.color = new Color32(200, 255, 0, (byte)(255 * 0.55f));
			} else {
				m_SliderThumb.color = new Color32(255, 0, 0, 255);
			}
		}

		public void OnSliderSlide() {
		
			// -1 means SetItem has not run yet, so there is no item to donate to.
			if (m_ItemConfigId == -1) {
				return;
			}

			Game.GameLog(Game.DEBUG_LOG_MODULE.GATHER_SLIDER, "OnSliderSlide value " + m_Slider.value);

			int total = Game.onhook.GetGatheringItemTotalPower(m_index);
			int remain = Game.onhook.GetGatheringItemRemainPower(m_index);

			if (total == 0) {
				m_Slider.SetValueDirectly(0);
				return;
			}
			// A slider value equal to the current donated fraction means nothing changed, so
			// nothing is sent.
			if (m_Slider.value == (float)m_Donated / (float)total) {
				Game.GameLog(Game.DEBUG_LOG_MODULE.GATHER_SLIDER, "same, return");
				return;
			}

			// Example: with total 100 and the slider at 0.35, temp is 35; with 20 already donated,
			// modify is +15.
			int temp = (int)(m_Slider.value * total);
			int modify = temp - m_Donated;
			// With no usable remaining power, any increase snaps the slider back to the donated
			// fraction, while decreases still go through.
			if (remain == 0 || remain < m_Cost) {
				if (modify > 0) {
					m_Slider.SetValueDirectly((float)(m_Donated) / (float)total);
					Game.GameLog(Game.DEBUG_LOG_MODULE.GATHER_SLIDER, "remain < cost or remain == 0, return");
					return;
				}
			}
			// An increase larger than the remaining power is cut to the largest multiple of the
			// cost: remain 17 and cost 5 give modify 15, and the slider moves to match.
			if (modify > remain) {
				modify = remain - (remain % m_Cost);
				temp = m_Donated + modify;
				m_Slider.SetValueDirectly((float)(temp) / (float)total);
			}
			Game.GameLog(Game.DEBUG_LOG_MODULE.GATHER_SLIDER, "send donated value " + temp);
			Game.onhook.SetGatheringItemDonatePower(m_index, m_ItemConfigId, temp);
		}

		public void UpdateItem() {
		
			ItemData item = Game.itemmgr.GetItemData(m_ItemConfigId);
			if (item == null) {
				Game.GameLogError("can not find item " + m_ItemConfigId);
				return;
			}
			GatheringMaterial mt = Game.GatheringMaterialmgr.GetGatheringMaterial(m_ItemConfigId);
			if (mt == null) {
				Game.GameLogError("can not find Material " + m_ItemConfigId);
				return;
			}
			int total = Game.onhook.GetGatheringItemTotalPower(m_index);
			
			m_GatheringItemName.text = item.name;
			m_NowHave.text = Game.bag.GetItemCountByID(m_ItemConfigId).ToString();	
			m_Donated = Game.onhook.GetGatheringItemDonatePower(m_index, m_ItemConfigId);
			m_Cost = mt.need_point;
			m_DonatedPower.text = m_Donated.ToString();
			// Output uses integer division; for example, 17 donated at cost 5 shows "+3/分钟".
			m_Effect.text = "+" + (m_Donated / m_Cost).ToString() + "/分钟";
			m_Icon.spriteName = item.icon;
			// One step per cost unit plus zero; for example, total 100 and cost 5 give 21 steps,
			// so each step is 5 power.
			m_Slider.numberOfSteps = total / m_Cost + 1;

			Game.GameLog(Game.DEBUG_LOG_MODULE.GATHER_SLIDER, "update item " + m_ItemConfigId + " total power " + total + " donated " + m_Donated);
			// A total of zero puts the slider at 0 instead of dividing by zero.
			if (total == 0) {
				m_Slider.SetValueDirectly(0);
			} else {
				m_Slider.SetValueDirectly((float)(m_Donated) / (float)(total));
			}
			this.CheckSliderThumb(Game.onhook.GetGatheringItemRemainPower(m_index));
		}

		public void SetItem(int index, int configId) {
		
			m_ItemConfigId = configId;
			m_index = index;
			this.UpdateItem();
		}

		public void OnIconClicked() {
		
			Game.bag.OnShowItemTips(m_ItemConfigId, false, -1);
		}
	}
}
