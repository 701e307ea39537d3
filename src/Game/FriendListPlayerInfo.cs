/*
 * Shows one player's card in the friend list and turns its buttons into server requests.
 * SetFriendInfo must run first: it shows the card, fills the labels and stores the player's guid,
 * which every later action sends or passes on. Add, delete and blacklist each send one message
 * carrying that guid. Mail and team view hand the guid to other components. The duel button checks
 * the team, preloads battle resources and sends the challenge only from the preload callback.
 */
using UnityEngine;

using Beltefen;

namespace Game
{
    public class FriendListPlayerInfo : MonoBehaviour
    {
        //头像
        public UISprite PlayerHead;
        //等级
        public UILabel Playerlevel;
        //玩家名字
        public UILabel PlayerName;
        //玩家VIP等级
        public UILabel VipLevel;
        //战力
        public UILabel FightValue;
        //公会
        public UILabel GuildName;
        public UIButton AddFriend;
        public UIButton DelFriend;
        //移动黑名单
        public UIButton MoveBlack;
        public UIButton Chat;
        //发邮件
        public UIButton SendMail;
        //查看队伍
        public UIButton ViewTeam;
        //切磋
        public UIButton PK;
        /// <summary>
        /// Stays 0 until SetFriendInfo runs, so any action taken before then carries 0.
        /// </summary>
        ulong PlayerGuid;

        public SendMailToFriend m_Friendmail;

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

        }
        void OnDisable()
        {

        }


        public void SetFriendInfo(FriendInfo info, FriendInfoUI.FriendTabType type)
        {
            gameObject.SetActive(true);

            PlayerGuid = info.m_guid;
            // The head id is cast to Beltefen.Class to look up the actor icon.
            PlayerHead.spriteName = Game.player.GetActorIcon((Beltefen.Class)info.m_head);
            Playerlevel.text = info.m_level.ToString();
            PlayerName.text = info.m_name;
            // For example, m_viplevel 3 shows as Vip3.
            VipLevel.text = "Vip" + info.m_viplevel.ToString();
            FightValue.text = info.m_fightvalue.ToString();
            GuildName.text = info.m_guidname;

            // Every action except add and delete is shown first. The switch then turns on exactly
            // one of those two: delete on the FRIEND tab and add on any other tab.
            AddFriend.gameObject.SetActive(false);
            DelFriend.gameObject.SetActive(false);
            MoveBlack.gameObject.SetActive(true);
            Chat.gameObject.SetActive(true);
            SendMail.gameObject.SetActive(true);
            ViewTeam.gameObject.SetActive(true);
            PK.gameObject.SetActive(true);
            switch (type)
            {
                case FriendInfoUI.FriendTabType.FRIEND:
                    DelFriend.gameObject.SetActive(true);
                    break;
                default:
                        AddFriend.gameObject.SetActive(true);                     
                    break;
            }

        }


        public void OnChat()
        {
            // Chat is not available; the button only shows a notice that the system is not open
            // yet.
            string content = "系统暂未开放";
            Global.GetMainUi().SendNotifyMessage(content);
        }

        public void OnAddFriend()
        {
            AddFriend msg = new AddFriend();
            msg.player_guid = PlayerGuid;
            Game.network.Send(msg);
        }

        public void OnDelFriend()
        {
            DelFriend msg = new DelFriend();
            msg.player_guid = PlayerGuid;
            Game.network.Send(msg);
        }
        public void OnMoveBlack()
        {
            FriendMoveBlack msg = new FriendMoveBlack();
            msg.player_guid = PlayerGuid;
            Game.network.Send(msg);
        }
        public void OnSendMail()
        {
            // The mail panel keeps the guid as the recipient and shows itself; the mail is built
            // later, when its send button is pressed.
            m_Friendmail.OnShowSendMail(PlayerGuid);
        }

        public void OnViewTeam()
        {          
            Game.hyper.RequestPlayerHyper(PlayerGuid);
        }

        public void OnPK() 
        {          
            MainSceneManager sceneManager = Camera.main.GetComponent<MainSceneManager>();

            int teamMemberCount = Game.formation.GetCurTeamMemberCount();

            // With no member in the current formation, the duel is refused with a notice asking
            // for at least one team member, and nothing is preloaded.
            if (teamMemberCount <= 0)
            {
                Global.GetMainUi().SendNotifyMessage("至少要有一个队员");
                return;
            }

            // The challenge is not sent here; ResourcesFinishedGoSolo runs once the solo-battle
            // resources are loaded.
            Game.scenemgr.PreLoadSceneRelatedResources(BattleType.PLAYER_SOLO_PLAYER, Game.player.m_SoloPlayerGuid, ResourcesFinishedGoSolo);
        }

        ///资源读取完毕时候的回调函数::Solo玩家
        public void ResourcesFinishedGoSolo()
        {
            // 发送协议
            ChallengePlayerSolo cps = new ChallengePlayerSolo();

            cps.player_guid = PlayerGuid;

            Game.network.Send(cps);

            // The challenged guid is kept on the player after the request goes out, and then the
            // main UI switches to the battle tab.
            Game.player.m_SoloPlayerGuid = PlayerGuid;

            Global.GetMainUi().SetTab("battle");
        }


        public void OnCancel()
        {
            gameObject.SetActive(false);
        }


    }
}
