/*
 * One row of the friend list: it shows a player's head, level, name, VIP level, fight value and
 * guild, and turns on the action buttons for the current tab. SetFirndInfo must be called first,
 * because it stores the player guid and the owning FriendInfoUI that the button handlers use. Each
 * action handler sends one network message for that guid and leaves the row unchanged; any redraw
 * is left to FriendInfoUI.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class FriendDataItem : MonoBehaviour
    {
        public UISprite PlayerHead = null;
        public UILabel Playerlevel = null;
        public UILabel PlayerName = null;
        public UILabel VipLevel = null;
        public UILabel FightValue = null;
        public UILabel GuildName = null;
        public UIButton Chat = null;
        public UIButton Gift = null;
        public UIButton Accept = null;
        public UIButton Refuse = null;
        public UIButton AddFriend = null;
        public UIButton DelFriend = null;
        public UIButton RecommendAddFriend = null;
        public UILabel RecommendAddFriendText = null;

        private ulong PlayerGuid;

        private FriendInfoUI m_parent;

        public void SetFirndInfo(FriendInfo info, FriendInfoUI.FriendTabType type, FriendInfoUI parent)
        {
            PlayerGuid = info.m_guid;
            m_parent = parent;

            // The head value is cast to Class, and the player manager maps it to a sprite name.
            PlayerHead.spriteName = Game.player.GetActorIcon((Class)info.m_head);
            Playerlevel.text = info.m_level.ToString();
            PlayerName.text = info.m_name;
            VipLevel.text = "Vip" + info.m_viplevel.ToString();
            FightValue.text = info.m_fightvalue.ToString();
            GuildName.text = info.m_guidname;

            //隐藏所有按钮
            Chat.gameObject.SetActive(false);
            Gift.gameObject.SetActive(false);
            Accept.gameObject.SetActive(false);
            Refuse.gameObject.SetActive(false);
            AddFriend.gameObject.SetActive(false);
            DelFriend.gameObject.SetActive(false);
            RecommendAddFriend.gameObject.SetActive(false);

            // Each tab turns on only its own buttons: friends get chat and gift, applications get
            // accept and refuse, the black list gets add and delete, and recommendations get one
            // add button. Any other tab leaves all buttons hidden.
            switch (type)
            {
                case FriendInfoUI.FriendTabType.FRIEND:
                    {
                        Chat.gameObject.SetActive(true);
                        Gift.gameObject.SetActive(true);
                        // Gift stays visible but is disabled when m_b_Gift is above zero, such as
                        // 1; a value of 0 enables it.
                        if (info.m_b_Gift > 0)
                        {
                            Gift.isEnabled = false;
                        }
                        else
                        {
                            Gift.isEnabled = true;
                        }
                    }
                    break;
                case FriendInfoUI.FriendTabType.APPLAY:
                    {
                        Accept.gameObject.SetActive(true);
                        Refuse.gameObject.SetActive(true);
                    }
                    break;
                case FriendInfoUI.FriendTabType.BLACK:
                    {
                        AddFriend.gameObject.SetActive(true);
                        DelFriend.gameObject.SetActive(true);
                    }
                    break;
                case FriendInfoUI.FriendTabType.RECOMMEND:
                    {
                        RecommendAddFriend.gameObject.SetActive(true);
                        // A recommended player who is already on the friend list gets a disabled
                        // button with the already-friend text.
                        if (Game.friend.GetFriend(PlayerGuid) != null)
                        {
                            RecommendAddFriendText.text = "已是好友";
                            RecommendAddFriend.isEnabled = false;
                        }
                        else
                        {
                            RecommendAddFriendText.text = "加为好友";
                            RecommendAddFriend.isEnabled = true;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void OnChat()
        {
            // Shows a not-yet-open notice and sends no message.
            string mes = "系统暂未开放";
            Global.GetMainUi().SendNotifyMessage(mes);
        }

        public void OnAccept()
        {
            AcceptFriend accept = new AcceptFriend();
            // AcceptFriend holds a list of guids; the accept-all button in FriendInfoUI fills the
            // same message with many guids.
            accept.player_guid.Add(PlayerGuid);
            Game.network.Send(accept);
        }

        public void OnRefuse()
        {
            RefuseFriend refuse = new RefuseFriend();
            refuse.player_guid.Add(PlayerGuid);
            Game.network.Send(refuse);
        }

        /// <summary>
        /// The add button on the black tab sends BlackMoveFriend, while the recommend tab's button
        /// sends AddFriend.
        /// </summary>
        public void OnAddFriend()
        {
            BlackMoveFriend blackmovefriend = new BlackMoveFriend();
            blackmovefriend.player_guid = PlayerGuid;
            Game.network.Send(blackmovefriend);
        }

        public void OnDelFriend()
        {
            MoveBlack moveblack = new MoveBlack();
            moveblack.player_guid = PlayerGuid;
            Game.network.Send(moveblack);
        }

        public void OnHeadClick()
        {
            // Passes the guid to the parent list, which looks it up in the current tab's data and
            // fills the detail popup.
            m_parent.RequestPlayerInfo(PlayerGuid);
        }

        public void OnRecommendAddFriend()
        {
            AddFriend addfriend = new AddFriend();
            addfriend.player_guid = PlayerGuid;
            Game.network.Send(addfriend);
        }

        public void OnSendGift()
        {
            SendFriendGift friendGift = new SendFriendGift();
            friendGift.player_guid = PlayerGuid;
            Game.network.Send(friendGift);
        }
    }
}
