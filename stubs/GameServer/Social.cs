// Stand-in for the game's server: friends, chat, mail and the chat hyperlinks (player, hero, equipment).

using System;
using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	/// <summary>
	/// Friend requests go into the other player's apply list; the built-in bots accept at once. Every friend
	/// operation answers FriendReply, and a successful one also a fresh FriendInfoReply.
	/// </summary>
	public static class Social
	{
		const int MaxApplies = 30;

		public static void Register()
		{
			Server.On<AskFriendInfo>((s, m) => SendLists(s.P));
			Server.On<AskRecommendFriends>((s, m) =>
			{
				RecommendInfos r = new RecommendInfos();
				foreach (PlayerState p in World.Players.Values)
					if (p.Created && p != s.P && !s.P.Friends.Contains(p.Guid) && !s.P.Blacks.Contains(p.Guid) && r.infos.Count < 5)
						r.infos.Add(Info(s.P, p));
				s.Send(r);
			});
			Server.On<FindPlayer>((s, m) =>
			{
				ulong id;
				PlayerState p = World.FindByName(m.nameorid ?? string.Empty);
				if (p == null && ulong.TryParse(m.nameorid, out id))
					p = World.Find(id);
				if (p == null || !p.Created)
				{
					s.Send(new FriendReply { result = Result.E_PLAYER_NOT_EXIST });
					return;
				}
				RecommendInfos r = new RecommendInfos();
				r.infos.Add(Info(s.P, p));
				s.Send(r);
			});
			Server.On<AddFriend>((s, m) => Done(s, AddFriend(s.P, m.player_guid)));
			Server.On<AcceptFriend>((s, m) =>
			{
				Result r = Result.S_OK;
				foreach (ulong g in m.player_guid)
				{
					PlayerState o = World.Find(g);
					if (!s.P.Applies.Remove(g) || o == null)
						r = Result.E_PLAYER_NOT_EXIST;
					else if (s.P.Friends.Count >= s.P.Info.max_friend_cout)
						r = Result.E_SELF_FRIEND_FULL;
					else if (o.Friends.Count >= o.Info.max_friend_cout)
						r = Result.E_PLAYER_FRIEND_FULL;
					else
						Befriend(s.P, o);
				}
				Done(s, r);
			});
			Server.On<RefuseFriend>((s, m) =>
			{
				foreach (ulong g in m.player_guid)
					s.P.Applies.Remove(g);
				Done(s, Result.S_OK);
			});
			Server.On<DelFriend>((s, m) => Done(s, Unfriend(s.P, m.player_guid) ? Result.S_OK : Result.E_FRIEND_NOTEXIST));
			Server.On<FriendMoveBlack>((s, m) =>
			{
				if (!Unfriend(s.P, m.player_guid))
				{
					Done(s, Result.E_FRIEND_NOTEXIST);
					return;
				}
				s.P.Blacks.Add(m.player_guid);
				Done(s, Result.S_OK);
			});
			Server.On<MoveBlack>((s, m) =>
			{
				if (World.Find(m.player_guid) == null)
				{
					Done(s, Result.E_PLAYER_NOT_EXIST);
					return;
				}
				Unfriend(s.P, m.player_guid);
				s.P.Applies.Remove(m.player_guid);
				s.P.Blacks.Add(m.player_guid);
				Done(s, Result.S_OK);
			});
			Server.On<BlackMoveFriend>((s, m) =>
			{
				PlayerState o = World.Find(m.player_guid);
				if (o == null || !s.P.Blacks.Contains(m.player_guid))
					Done(s, Result.E_FRIEND_NOTEXIST);
				else if (s.P.Friends.Count >= s.P.Info.max_friend_cout)
					Done(s, Result.E_SELF_FRIEND_FULL);
				else
				{
					s.P.Blacks.Remove(m.player_guid);
					Befriend(s.P, o);
					Done(s, Result.S_OK);
				}
			});
			Server.On<SendFriendGift>(OnGift);
			Server.On<ChatRequest>((s, m) =>
			{
				ChatReply reply = new ChatReply { type = m.type, name = s.P.Info.name, msg = m.msg ?? string.Empty, player_guid = s.P.Guid };
				foreach (PlayerState p in World.Players.Values)
					if (p.Online != null)
						p.Online.Send(reply);
			});
			Server.On<SendMail>(OnSendMail);
			Server.On<RewardMail>(OnRewardMail);
			Server.On<DeleteMail>((s, m) =>
			{
				if (s.P.Mails.RemoveAll(x => x.mailid == m.mailid) == 0)
				{
					s.Op(Result.E_MAIL_NOT_EXIST, LogicOpType.CommonOp, ItemOpType.Default);
					return;
				}
				s.Send(new DeleteMail { mailid = m.mailid });
			});
			Server.On<HyperLinkEquipmetRequest>((s, m) =>
			{
				PlayerState p = World.Find(m.player_guid) ?? s.P;
				EquipItem e;
				if (p.Equips.TryGetValue(m.equipment_guid, out e))
					s.Send(new HyperLinkEquipmetReply { equipment = e });
				else
					s.Op(Result.E_ITEM_NOT_EXIST, LogicOpType.CommonOp, ItemOpType.Default);
			});
			Server.On<HyperLinkActorRequest>((s, m) =>
			{
				PlayerState p = World.Find(m.player_guid) ?? s.P;
				Actor a = p.FindActor(m.actor_guid);
				if (a != null)
					s.Send(ActorLink(p, a));
				else
					s.Op(Result.E_ACTOR_NOT_EXIST, LogicOpType.CommonOp, ItemOpType.Default);
			});
			Server.On<HyperLinkPlayerRequest>((s, m) =>
			{
				PlayerState p = World.Find(m.player_guid);
				if (p == null || !p.Created)
				{
					s.Op(Result.E_PLAYER_NOT_EXIST, LogicOpType.CommonOp, ItemOpType.Default);
					return;
				}
				HyperLinkPlayerReply r = new HyperLinkPlayerReply { player = p.ToMessage() };
				foreach (Actor a in p.Actors)
					r.actors.Add(ActorLink(p, a));
				s.Send(r);
			});
		}

		static HyperLinkActorReply ActorLink(PlayerState p, Actor a)
		{
			HyperLinkActorReply r = new HyperLinkActorReply { actor = a, player_guid = p.Guid };
			r.glyphs.AddRange(p.Glyphs.Values);
			foreach (ulong g in a.equipments)
			{
				EquipItem e;
				if (g != ulong.MaxValue && p.Equips.TryGetValue(g, out e))
					r.items.Add(e);
			}
			return r;
		}

		static FriendInfo Info(PlayerState me, PlayerState p)
		{
			return new FriendInfo
			{
				player_guid = p.Guid, player_name = p.Info.name, player_head = p.Info.head, player_level = p.Info.level,
				player_fightvalue = p.FightValue(), player_viplevel = p.Info.vip_level, player_guidid = 0, player_guidname = string.Empty,
				b_gift = me.GiftsSent.Contains(p.Guid) ? 1 : 0
			};
		}

		static void SendLists(PlayerState me)
		{
			if (me.Online == null)
				return;
			FriendInfoReply r = new FriendInfoReply { friends = new FriendInfos(), applys = new ApplyInfos(), blacks = new BlackInfos() };
			foreach (ulong g in me.Friends)
				r.friends.infos.Add(Info(me, World.Find(g)));
			foreach (ulong g in me.Applies)
				r.applys.infos.Add(Info(me, World.Find(g)));
			foreach (ulong g in me.Blacks)
				r.blacks.infos.Add(Info(me, World.Find(g)));
			me.Online.Send(r);
		}

		static void Done(Session s, Result r)
		{
			s.Send(new FriendReply { result = r });
			if (r == Result.S_OK)
				SendLists(s.P);
		}

		static void Befriend(PlayerState a, PlayerState b)
		{
			a.Friends.Add(b.Guid);
			b.Friends.Add(a.Guid);
			a.Applies.Remove(b.Guid);
			b.Applies.Remove(a.Guid);
		}

		static bool Unfriend(PlayerState me, ulong guid)
		{
			if (!me.Friends.Remove(guid))
				return false;
			PlayerState o = World.Find(guid);
			if (o != null)
				o.Friends.Remove(me.Guid);
			return true;
		}

		static Result AddFriend(PlayerState me, ulong guid)
		{
			PlayerState o = World.Find(guid);
			if (guid == me.Guid)
				return Result.E_ADD_SELF_FRIEND;
			if (o == null || !o.Created)
				return Result.E_PLAYER_NOT_EXIST;
			if (me.Friends.Contains(guid))
				return Result.E_PLAYER_IS_FRIEND;
			if (me.Friends.Count >= me.Info.max_friend_cout)
				return Result.E_SELF_FRIEND_FULL;
			if (o.Friends.Count >= o.Info.max_friend_cout)
				return Result.E_PLAYER_FRIEND_FULL;
			if (o.Applies.Count >= MaxApplies)
				return Result.E_PLAYER_APPLY_FULL;
			me.Blacks.Remove(guid);
			if (o.IsBot || o.Applies.Contains(me.Guid) || me.Applies.Contains(guid))
				Befriend(me, o);
			else
				o.Applies.Add(me.Guid);
			return Result.S_OK;
		}

		/// <summary>One gift a friend: +10 friend points to both sides (FriendValueUp), the friend's entry shows it was sent.</summary>
		static void OnGift(Session s, SendFriendGift m)
		{
			PlayerState o = World.Find(m.player_guid);
			if (o == null || !s.P.Friends.Contains(m.player_guid))
			{
				s.Send(new FriendReply { result = Result.E_FRIEND_NOTEXIST });
				return;
			}
			if (s.P.GiftsSent.Contains(m.player_guid))
			{
				s.Send(new FriendReply { result = Result.E_PLAYER_HAVE_GIFT });
				return;
			}
			s.P.GiftsSent.Add(m.player_guid);
			s.P.Info.friend_value += 10;
			o.Info.friend_value += 10;
			s.Send(new FriendReply { result = Result.S_OK });
			s.Send(new FriendValueUp { friend_value = s.P.Info.friend_value });
			s.Send(Info(s.P, o));
			if (o.Online != null)
			{
				o.Online.Send(new FriendValueUp { friend_value = o.Info.friend_value });
				NotifyMessage n = new NotifyMessage { msg_key = "notice_friend_gift" };
				n.msg_param.Add(s.P.Info.name);
				o.Online.Send(n);
			}
		}

		/// <summary>A notice (t_dictionary key, its %s0.. parameters) to every player online.</summary>
		public static void Notice(string key, params string[] args)
		{
			NotifyMessage n = new NotifyMessage { msg_key = key };
			n.msg_param.AddRange(args);
			foreach (PlayerState p in World.Players.Values)
				if (p.Online != null)
					p.Online.Send(n);
		}

		/// <summary>Delivers a mail to mail_ownerid; attached items (item id, count) are taken from the sender's bag when there.</summary>
		static void OnSendMail(Session s, SendMail m)
		{
			PlayerState to = m.mail == null ? null : World.Find(m.mail.mail_ownerid);
			if (to == null)
			{
				s.Op(Result.E_PLAYER_NOT_EXIST, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			MailData mail = new MailData
			{
				mailid = World.NewGuid(), starttime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), mail_ownerid = to.Guid,
				mail_fromid = s.P.Guid, mail_fromname = s.P.Info.name, mail_title = m.mail.mail_title ?? string.Empty, mail_content = m.mail.mail_content ?? string.Empty
			};
			foreach (ItemHelper h in m.mail.items)
			{
				Item it = h.itemid > 0 && h.itemcount > 0 ? s.P.FindItemByCfg(h.itemid) : null;
				if (it != null && World.TakeItem(s, it, h.itemcount))
					mail.items.Add(new ItemHelper { itemid = h.itemid, itemcount = h.itemcount });
			}
			to.Mails.Add(mail);
			if (to.Online != null)
			{
				MailDataList list = new MailDataList();
				list.mails.Add(mail);
				to.Online.Send(list);
			}
		}

		static void OnRewardMail(Session s, RewardMail m)
		{
			MailData mail = s.P.Mails.Find(x => x.mailid == m.mailid);
			if (mail == null)
			{
				s.Op(Result.E_MAIL_NOT_EXIST, LogicOpType.ItemOp, ItemOpType.Default);
				return;
			}
			List<NotifyItem> notify = new List<NotifyItem>();
			foreach (ItemHelper h in mail.items)
				World.Give(s, h.itemid, h.itemcount, ItemAddType.MAILADD, notify);
			s.P.Mails.Remove(mail);
			s.Send(new DeleteMail { mailid = mail.mailid });
			World.Notify(s, notify);
			s.Op(Result.S_OK, LogicOpType.ItemOp, ItemOpType.Default);
		}
	}
}
