/*
 * Shows tooltips for one piece of equipment and for the matching piece worn by a party member, and
 * lets the user step through ring slots and members. SetUpCompareOnly stores the equipment and
 * runs OnCompareClicked. That method picks the actor and slot, records them as the current basis,
 * draws the worn item with ShowOnBody and sets the arrows with CheckRightLeft. Next and Prev,
 * reached by arrow clicks or a drag, move that basis and redraw through the same two calls. When
 * the caller names an actor, stepping to other members is disabled.
 */
using UnityEngine;

namespace Game {
	public class EquipmentCompare : MonoBehaviour {
		public EquipmentTips m_Me;
		public EquipmentTips m_OnBody;

		public UISprite m_Left;
		public UISprite m_Right;
		public UILabel m_WhoWearWhere;

		public GameObject m_Header;
		public GameObject m_ScrollView;

		//current basis
		private int m_CurrentActorJoinId;
		private Equipment m_EquipmentMe;
		/// <summary>
		/// Slot shown on the worn-item side; it stays EQUIPMENT_INVALID until the first comparison.
		/// </summary>
		private Beltefen.EquipmentSlot m_CurrentSlotOfCompare = Beltefen.EquipmentSlot.EQUIPMENT_INVALID;
		/// <summary>
		/// True when the caller named an actor by guid, which stops Next, Prev and the arrows from
		/// moving to other actors.
		/// </summary>
		private bool m_StrictActor;

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		//public API for those like UIInventory to call
		public void SetUpCompareOnly(Equipment e, 
		                             ulong actorGuid = ulong.MaxValue, 
		                             Beltefen.EquipmentSlot slotToCompare = Beltefen.EquipmentSlot.EQUIPMENT_INVALID) {

			// actorGuid of ulong.MaxValue means no specific actor, and EQUIPMENT_INVALID means the
			// slot is derived from the equipment type. m_EquipmentMe must be set first, because
			// OnCompareClicked returns early when it is null.
			m_EquipmentMe = e;
			OnCompareClicked (actorGuid, slotToCompare);
		}

		/// <summary>
		/// With no actor, or with nothing in the slot, it hides the header and scroll view, writes
		/// a message and shrinks the tips. Otherwise it shows the worn item's tips.
		/// </summary>
		private void ShowOnBody(Beltefen.EquipmentSlot slot, ActorData actor) {
			if (actor == null) {
				m_Header.SetActive (false);
				m_ScrollView.SetActive (false);
				m_WhoWearWhere.text = "没有对应的职业";
				m_OnBody.SetTipsShortest ();
				return;
			}
				
			Equipment target = null;
			// The slot's guid is resolved through the bag, and a null result is treated as an
			// empty slot.
			ulong guid = actor.GetEquipmentOnSlot (slot, -1);
			target = Game.bag.GetEquipmentEquipedByGuid(guid);

			if (target == null) {
				m_Header.SetActive (false);
				m_ScrollView.SetActive (false);
				m_WhoWearWhere.text = actor.name + "没有" + Game.equipmentmgr.GetSlotName(slot);
				m_OnBody.SetTipsShortest ();
			} else {
				m_Header.SetActive (true);
				m_ScrollView.SetActive (true);
				m_WhoWearWhere.text = actor.name + "装备的" + Game.equipmentmgr.GetSlotName(slot);
				m_OnBody.ShowTips (target, false, false, false, true, UI_NAME.EQUIPMENT_COMPARE);		
			}
		}

		private void OnCompareClicked(ulong actorGuid, Beltefen.EquipmentSlot slotToCompare) {
			if (m_EquipmentMe == null) {
				return;
			}	

			// Own tips are drawn before any actor lookup, so they show even when no actor is
			// found.
			m_Me.ShowTips (m_EquipmentMe, false, false, false, true, UI_NAME.EQUIPMENT_COMPARE);

			Beltefen.EquipmentSlot slot;
			ActorData actor = null;

			//if non-profession equipment, like Amulet, Ring
			if (m_EquipmentMe.m_EquipmentData.profession == Beltefen.Class.InvalidProfession) {
				if (actorGuid == ulong.MaxValue) {
					actor = Game.actors.FindActor (0);		//player
					m_StrictActor = false;
				} else {
					actor = Game.actors.FindActor (actorGuid);
					m_StrictActor = true;
				}

				if (slotToCompare == Beltefen.EquipmentSlot.EQUIPMENT_INVALID) {
					// Rings default to the left ring, so stepping starts there. Other types ask
					// the equipment manager for their slot.
					if (m_EquipmentMe.m_EquipmentData.equipmentType == Beltefen.EquipmentType.EQUIPMENT_TYPE_RING)
						slot = Beltefen.EquipmentSlot.EQUIPMENT_LEFT_RING;
					else
						slot = Game.equipmentmgr.GetEquipmentSlotByType (m_EquipmentMe.m_EquipmentData.equipmentType, ulong.MaxValue);
				} else {
					slot = slotToCompare;
				}
			} else {
				if (actorGuid == ulong.MaxValue) {
					actor = Game.actors.FindActorByPro (m_EquipmentMe.m_EquipmentData.profession);
					m_StrictActor = false;
				} else {
					actor = Game.actors.FindActor (actorGuid);
					m_StrictActor = true;
				}

				if (slotToCompare == Beltefen.EquipmentSlot.EQUIPMENT_INVALID) {
					slot = Game.equipmentmgr.GetEquipmentSlotByType(m_EquipmentMe.m_EquipmentData.equipmentType, ulong.MaxValue);
				} else {
					slot = slotToCompare;
				}
			}

			// These become the basis that Next and Prev step from.
			m_CurrentSlotOfCompare = slot;
			if (actor == null) {
				m_CurrentActorJoinId = -1;
			} else {
				m_CurrentActorJoinId = actor.joinID;
			}

			ShowOnBody (slot, actor);
			CheckRightLeft ();
		}

		public void OnCompareClosed() {
			// Closes the whole compare panel through the UI manager.
			UiManager um = Global.GetUiManager ();
			um.ClosePanel (UI_NAME.EQUIPMENT_COMPARE);
		}

		private void CheckActorForRightLeft() {
			// Actor arrows are added only when not tied to one actor: right while a higher join id
			// exists, left while above 0. With 3 actors and join id 2, only left is shown.
			if (m_StrictActor) {
				return;
			}
			if (m_CurrentActorJoinId < Game.player.ActorCount - 1) {
				m_Right.gameObject.SetActive (true);
			}
			if (m_CurrentActorJoinId > 0) {
				m_Left.gameObject.SetActive (true);
			}
		}

		private void CheckRightLeft() {
			// Both arrows start hidden, and only rings and amulets turn any on. For a ring, the
			// arrow toward the other ring slot is shown first.
			m_Left.gameObject.SetActive (false);
			m_Right.gameObject.SetActive (false);

			if (m_EquipmentMe.m_EquipmentData.equipmentType == Beltefen.EquipmentType.EQUIPMENT_TYPE_RING) {
				if (m_CurrentSlotOfCompare == Beltefen.EquipmentSlot.EQUIPMENT_RIGHT_RING) {
					m_Left.gameObject.SetActive (true);
				} else {
					m_Right.gameObject.SetActive(true);
				}

				CheckActorForRightLeft();
			} else if (m_EquipmentMe.m_EquipmentData.equipmentType == Beltefen.EquipmentType.EQUIPMENT_TYPE_AMULET) {
				CheckActorForRightLeft();
			} else {
				return;
			}
		}

		private void Next() {
			bool needToReDraw = false;
			// Left ring moves to the right ring of the same actor. Right ring moves to the next
			// actor's left ring, except at the last join id, where it clamps with no redraw. With
			// 2 actors, actor 0's right ring goes to actor 1's left ring, and actor 1's right ring
			// stays.
			if (m_EquipmentMe.m_EquipmentData.equipmentType == Beltefen.EquipmentType.EQUIPMENT_TYPE_RING) {
				if (m_CurrentSlotOfCompare == Beltefen.EquipmentSlot.EQUIPMENT_LEFT_RING) {
					m_CurrentSlotOfCompare = Beltefen.EquipmentSlot.EQUIPMENT_RIGHT_RING;
					needToReDraw = true;
				} else {
					if (m_StrictActor) {
						return;
					}
					if (m_CurrentActorJoinId >= Game.player.ActorCount - 1) {
						m_CurrentActorJoinId = Game.player.ActorCount - 1;
					} else {
						m_CurrentSlotOfCompare = Beltefen.EquipmentSlot.EQUIPMENT_LEFT_RING;
						m_CurrentActorJoinId++;
						needToReDraw = true;
					}
				}
			} else if (m_EquipmentMe.m_EquipmentData.equipmentType == Beltefen.EquipmentType.EQUIPMENT_TYPE_AMULET) {
				// Amulets always use the amulet slot and only change actor.
				m_CurrentSlotOfCompare = Beltefen.EquipmentSlot.EQUIPMENT_AMULET;
				if (m_StrictActor) {
					return;
				}
				if (m_CurrentActorJoinId >= Game.player.ActorCount - 1) {
					m_CurrentActorJoinId = Game.player.ActorCount - 1;
				} else {
					m_CurrentActorJoinId++;
					needToReDraw = true;
				}
			}

			// Redraws by looking up the actor from the new join id.
			if (needToReDraw) {
				ActorData newActor = Game.actors.FindActor (m_CurrentActorJoinId);
				ShowOnBody (m_CurrentSlotOfCompare, newActor);
				CheckRightLeft ();
			}
		}

		private void Prev() {
			bool needToReDraw = false;
			if (m_EquipmentMe.m_EquipmentData.equipmentType == Beltefen.EquipmentType.EQUIPMENT_TYPE_RING) {
				// This mirrors Next: right ring goes to left ring, and left ring goes to the
				// previous actor's right ring, clamped at join id 0.
				if (m_CurrentSlotOfCompare == Beltefen.EquipmentSlot.EQUIPMENT_RIGHT_RING) {
					m_CurrentSlotOfCompare = Beltefen.EquipmentSlot.EQUIPMENT_LEFT_RING;
					needToReDraw = true;
				} else {
					if (m_StrictActor) {
						return;
					}
					if (m_CurrentActorJoinId <= 0) {
						m_CurrentActorJoinId = 0;
					} else {
						m_CurrentSlotOfCompare = Beltefen.EquipmentSlot.EQUIPMENT_RIGHT_RING;
						m_CurrentActorJoinId--;
						needToReDraw = true;
					}
				}
			} else if (m_EquipmentMe.m_EquipmentData.equipmentType == Beltefen.EquipmentType.EQUIPMENT_TYPE_AMULET) {
				m_CurrentSlotOfCompare = Beltefen.EquipmentSlot.EQUIPMENT_AMULET;
				if (m_StrictActor) {
					return;
				}

				if (m_CurrentActorJoinId <= 0) {
					m_CurrentActorJoinId = 0;
				} else {
					m_CurrentActorJoinId--;
					needToReDraw = true;
				}
			}

			if (needToReDraw) {
				ActorData newActor = Game.actors.FindActor (m_CurrentActorJoinId);
				ShowOnBody (m_CurrentSlotOfCompare, newActor);
				CheckRightLeft ();
			}
		}

		public void OnDragIt() {
			// A drag with negative total horizontal movement steps forward. Any other drag,
			// including zero, steps back.
			if (UICamera.currentTouch.totalDelta.x < 0) {
				Next ();
			} else {
				Prev();
			}
		}

		public void OnLeftClicked() {
			Prev();
		}

		public void OnRightClicked() {
			Next();
		}
	}

}
