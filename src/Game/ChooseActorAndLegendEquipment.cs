/*
 * Drives the two-step character creation screen. The player first submits a name. Once the server
 * accepts it, the actor chooser is closed and, about a second later, the legend equipment chooser
 * is shown. Update runs a small state machine that paces these transitions using m_State and a
 * timestamp in m_Time. Confirming equipment sends a ChooseActor message and then a CreatePlayer
 * message; the CreatePlayer fields are kept so the asynchronous reply handler can apply them
 * locally. When the server rejects either request, an alert dialog opens and is tracked in
 * m_AlertDialog.
 */
using UnityEngine;
using System;

using dorvaVik.Network;

namespace Game
{
	public class ChooseActorAndLegendEquipment : MonoBehaviour
	{
		public ChooseActorUI m_ChooseActor;
		public ChooseLegendEquipment m_ChooseLegendEquipment;

		/// <summary>
		/// Stays -1 until Go or an accepted naming reply sets it, and Update treats -1 as idle. 1
		/// waits to show equipment, 2 means equipment is shown, and 3 waits to reshow the actor
		/// chooser.
		/// </summary>
		private int m_State = -1;
		/// <summary>
		/// Time.time of the last transition. States 1 and 3 wait until more than one second has
		/// passed since this stamp.
		/// </summary>
		private float m_Time;
		/// <summary>
		/// False on the first equipment display and true from state 2 onward, so ShowIt receives
		/// true when the step is reopened after Prev.
		/// </summary>
		private bool m_Showed;
		/// <summary>
		/// Kept after sending so OnCreatePlayerReply can reuse the gender and icon index that were
		/// sent.
		/// </summary>
		private Beltefen.CreatePlayer creteplayer;
        private GameObject m_AlertDialog;
        
		public void Go()
		{
			m_State = 0;
			m_ChooseActor.ShowIt( false );
		}

		private void Start ()
		{
            Game.realNetwork.Register<Beltefen.CreatePlayerReply>(this.OnCreatePlayerReply);
            Game.realNetwork.Register<Beltefen.NamingPlayerReply>(this.OnNamingPlayerReply);
		}

        private void OnDestroy()
        {
            // Removes the same delegates that Start registered, so replies stop reaching this
            // component once it is destroyed.
            Game.realNetwork.UnRegister<Beltefen.CreatePlayerReply>(this.OnCreatePlayerReply);
            Game.realNetwork.UnRegister<Beltefen.NamingPlayerReply>(this.OnNamingPlayerReply);
        }

		private void Update()
		{
			switch( m_State )
			{
			default:
			case 0:
				break;

			case 1:
				// Example: if state 1 is entered at Time.time 10.0, the equipment chooser appears
				// on the first frame after 11.0.
				if( Time.time - m_Time > 1.0f )
				{
					m_ChooseLegendEquipment.ShowIt( m_ChooseActor.GetSelectedIndex(), m_ChooseActor.m_CurrentModel, m_Showed );
					m_State = 2;
				}
				break;

			case 2:
				// Set on every frame spent in state 2.
				m_Showed = true;
				break;

			case 3:
				if( Time.time - m_Time > 1.0f )
				{
					m_ChooseActor.ShowIt( true );
					m_State = 0;
				}
				break;
			}
		}

		private void OnEnable()
		{
		}

		public void OnActorOkClicked()
		{
			// Clicking OK on the actor step only asks the server to check the name. Moving on
			// happens in OnNamingPlayerReply.
			ConfirmPlayerName();
		}

		public void OnLegendEquipmentPrevClicked()
		{
			// State 3 waits one second after closing the equipment chooser and then reshows the
			// actor chooser.
			m_State = 3;
			m_ChooseLegendEquipment.CloseIt();
			m_Time = Time.time;
		}

		public void OnLegendEquipmentOkClicked()
		{
			ConfirmProcess( null );
		}

		private void ConfirmProcess( GameObject go )
		{
			Beltefen.ChooseActor message = new Beltefen.ChooseActor();
			message.cfgid = m_ChooseActor.GetSelectedIndex();

			EquipmentData equipmentData = m_ChooseLegendEquipment.GetSelectedEquipment();
			message.equipment_config_id = equipmentData.id;
			message.slot = Game.equipmentmgr.GetEquipmentSlotByType( equipmentData.equipmentType, UInt64.MaxValue );

			// The default equipment is recorded locally before the message is sent, without
			// waiting for any server response.
			Game.staticactormgr.SetActorDefaultEquipment( message.cfgid, message.slot, message.equipment_config_id );

			Game.network.Send( message );


			// CreatePlayer is sent straight after ChooseActor, with no wait for a reply in
			// between.
			creteplayer = new Beltefen.CreatePlayer();
			creteplayer.name = m_ChooseActor.m_ActorNameNeat;
 
			// Indices 0 and 2 map to gender 1 and every other index maps to 0. For example, index
			// 1 gives 0.
			creteplayer.gender = m_ChooseActor.GetSelectedIndex() == 0 || m_ChooseActor.GetSelectedIndex() == 2 ? 1 : 0;


		    creteplayer.icon_index = m_ChooseActor.GetSelectedIndex();
		    
			Game.network.Send( creteplayer );
   
		}

        private void OnCreatePlayerReply(dorvaVik.Network.Connection conn, Beltefen.CreatePlayerReply reply)
        {
			// E_PLAYER_EXIT is handled like success. The local update runs only if this component
			// has sent a CreatePlayer, and result codes not listed below show nothing.
			if( reply.result == Beltefen.Result.E_OK || reply.result == Beltefen.Result.E_PLAYER_EXIT )
			{
				if( creteplayer != null )
				{
					Game.player.SetName( m_ChooseActor.m_ActorNameNeat, creteplayer.gender, creteplayer.icon_index );
                    m_ChooseActor.m_ChooseActorScene.gameObject.SetActive(false);
                    UiManager uiManager = Global.GetUiManager();
                    uiManager.ClosePanel(UI_NAME.CHOOSE_FOLLOWER);
                    CommonDefine.CCJ_CreateRole();
				}
			}
            else if (reply.result == Beltefen.Result.E_UNDESIRABLE_LENGTH_NAME)
            {
                // Only the most recent dialog is kept in m_AlertDialog for CloseDialog to destroy.
                m_AlertDialog = Global.GetUiManager().Dialog("警告", "昵称长度需要在 2 - 8 个汉字之间，您的昵称长度不符合要求，请修改正确后再创建角色！", DialogBox.Type.Alert, 1, this.CloseDialog, "好的", null, "取消");
            }
            else if (reply.result == Beltefen.Result.E_SENSITIVE_NAME)
            {
                m_AlertDialog = Global.GetUiManager().Dialog("警告", "昵称中不允许出现不恰当的词汇，您的昵称不符合要求，请修改正确后再创建角色！", DialogBox.Type.Alert, 1, this.CloseDialog, "好的", null, "取消");
            }
            else if (reply.result == Beltefen.Result.E_PLAYER_CREATE_FAILED)
            {
                m_AlertDialog = Global.GetUiManager().Dialog("抱歉", "抱歉，角色创建失败，请重新创建！", DialogBox.Type.Alert, 1, this.CloseDialog, "好的", null, "取消");
            }
        }

        private void CloseDialog(GameObject gObject)
        {
            if (m_AlertDialog != null)
            {
                // Destroys the dialog saved by the most recent failing reply.
                Destroy(m_AlertDialog);
            }
        }

		public void ConfirmPlayerName()
		{
			Beltefen.NamingPlayer message = new Beltefen.NamingPlayer();
			message.name = m_ChooseActor.m_ActorNameNeat;
			Game.network.Send( message );
		}

        public void OnNamingPlayerReply( dorvaVik.Network.Connection connection, Beltefen.NamingPlayerReply reply )
        {
			if( reply.result == Beltefen.Result.E_OK )
			{
				// On acceptance the actor chooser is closed, and state 1 starts the one-second
				// wait before the equipment step. Other result codes leave the state unchanged.
				m_State = 1;
				m_ChooseActor.CloseIt();
				m_Time = Time.time;
				
			}
            else if (reply.result == Beltefen.Result.E_USED_NAME)
            {
                m_AlertDialog = Global.GetUiManager().Dialog("抱歉", "这个昵称已被别的玩家注册，请使用另外的昵称试试！", DialogBox.Type.Alert, 1, this.CloseDialog, "好的", null, "取消");
            }
            else if (reply.result == Beltefen.Result.E_UNDESIRABLE_LENGTH_NAME)
            {
                m_AlertDialog = Global.GetUiManager().Dialog("抱歉", "昵称长度需要在 2 - 8 个汉字之间，您的昵称长度不符合要求，请修改正确后再创建角色！", DialogBox.Type.Alert, 1, this.CloseDialog, "好的", null, "取消");
            }
            else if (reply.result == Beltefen.Result.E_SENSITIVE_NAME)
            {
                m_AlertDialog = Global.GetUiManager().Dialog("抱歉", "昵称中不允许出现不恰当的词汇，您的昵称不符合要求，请修改正确后再创建角色！", DialogBox.Type.Alert, 1, this.CloseDialog, "好的", null, "取消");
            }
         }
	}
}
