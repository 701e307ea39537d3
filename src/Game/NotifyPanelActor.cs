/*
 * Notification panel that announces an actor with its name, a sound and a 3D model. SetActor fills
 * the name, queues the sound and builds the actor's ten equipment ids, then shows the model on the
 * camera tagged UiParticleCamera. OnEnable plays the queued sound once and raises the main UI's
 * m_MuteNotify flag; OnDisable hides the model and lowers the flag. OnCloseClicked closes the
 * panel through UiManager, then calls the one registered callback.
 */
using UnityEngine;

namespace Game
{
	public class NotifyPanelActor : MonoBehaviour
	{
		public delegate void ClickCallBack(GameObject dialog);
		private ClickCallBack m_OnClicked = null;

		public UILabel m_Name_;
		public GameObject m_Texture;

		private ShowActor m_ActorShower;

		private Beltefen.Class m_Profession;
		private int[] m_Equipments;
		private string m_Sound;

		void Awake()
		{
		}

		// Use this for initialization
		void Start()
		{
		}
		// Update is called once per frame
		void Update()
		{
		}
		void OnEnable()
		{
			if (!string.IsNullOrEmpty(m_Sound))
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound(m_Sound);
				// Clearing the sound means enabling the panel again does not replay it until
				// SetActor queues it once more.
				m_Sound = string.Empty;
			}
			Global.GetMainUi().m_MuteNotify = true;
		}
		//////////////////////////////////////////////////////////////////////////
		public void RegistClickCallBack(ClickCallBack call)
		{
			// Only one callback is kept; registering a new one replaces the old.
			m_OnClicked = call;
		}
		public void UnRegistClickCallBack()
		{
			m_OnClicked = null;
		}

		void ShowModel()
		{
			GameObject camera = GameObject.FindGameObjectWithTag("UiParticleCamera");
			m_ActorShower = camera.GetComponent<ShowActor>();
			// Uses m_Profession and m_Equipments, so SetModle must assign them before this runs.
			m_ActorShower.ShowIt(m_Profession, m_Equipments, -0.44f, 0.7f);
			m_ActorShower.AnimateIt("run");
			ActorSound actorSound = m_ActorShower.m_CurrentModel.GetComponent<ActorSound>();
			actorSound.playVoice(2);
		}

		void OnDisable()
		{
			if (m_ActorShower != null)
			{
				m_ActorShower.HideIt();
			}

			Global.GetMainUi().m_MuteNotify = false;
		}

		public void SetActor(ActorData aaa, bool baseEquipment = false)
		{
			m_Texture.gameObject.SetActive(true);

			m_Name_.text = aaa.name;
			m_Sound = "ZC_yingxiong_jiaruduiwu";

			SetModle(aaa, baseEquipment);
		}

		void SetModle(ActorData actor, bool baseEquipment)
		{
			// One entry per slot 0 to 9; -1 marks a slot with nothing to show.
			int[] equipments = new int[10];

			if (baseEquipment)
			{
				StaticActorData actorStaticData = Game.staticactormgr.GetActorData((int)actor.profession);

				// Cloned, so blanking slots below does not change the shared static array.
				equipments = (int[])actorStaticData.equipments.Clone();

				for (int i = 0; i < 10; ++i )
				{
					EquipmentData data = Game.equipmentmgr.GetEquipmentData(equipments[i]);
					// Default pieces are dropped if they have no equipment data or need a higher
					// level than the actor has.
					if (data == null || data.level > actor.level)
					{
						equipments[i] = -1;
					}
				}
			}
			else
			{
				for (int i = 0; i < 10; ++i)
				{
					// Otherwise each slot index is cast to EquipmentSlot, and the guid equipped
					// there is looked up in the bag.
					ulong id = actor.GetEquipmentOnSlot((Beltefen.EquipmentSlot)i);

					Equipment equipTmp = Game.bag.GetEquipmentEquipedByGuid(id);
					if (equipTmp == null)
					{
						equipments[i] = -1;
					}
					else
					{
						equipments[i] = equipTmp.m_EquipmentData.id;
					}
				}
			}

			m_Equipments = equipments;
			m_Profession = actor.profession;

			ShowModel();
		}

		public void OnCloseClicked()
		{
			UiManager uimgr = Global.GetUiManager();
			uimgr.CloseNotify(gameObject);

			if (m_OnClicked != null)
			{
				// The callback runs after CloseNotify has already been asked to close this panel.
				m_OnClicked(gameObject);
			}
		}
	}
}
