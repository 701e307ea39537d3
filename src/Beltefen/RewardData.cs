/*
 * Carries sixteen required ints. The first four hold the week and month sign flags (tags 1 and 2)
 * followed by their counts (tags 3 and 4). Tags 5 to 16 then alternate flag and count for open
 * server, rush scene, pvp winner, power race, gift friend and pvp rank. Every field is written
 * even when it is 0, so a reader always receives all sixteen values, and fields with unknown tags
 * are kept in the extension slot.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="RewardData")]
	[Serializable]
	public class RewardData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Only an int is stored, and nothing here gives meaning to single bits. The wire cost
		/// depends on the number: up to 127 takes one byte, while a value using bit 7 or higher
		/// takes two or more, and a negative one takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="week_sign_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int week_sign_flag
		{
			get
			{
				return this._week_sign_flag;
			}
			set
			{
				this._week_sign_flag = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="month_sign_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int month_sign_flag
		{
			get
			{
				return this._month_sign_flag;
			}
			set
			{
				this._month_sign_flag = value;
			}
		}

		/// <summary>
		/// Unlike the later pairs, the week and month counts come after both flags, so the tag
		/// order here is flag, flag, count, count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="week_sign_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int week_sign_reward_count
		{
			get
			{
				return this._week_sign_reward_count;
			}
			set
			{
				this._week_sign_reward_count = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="month_sign_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int month_sign_reward_count
		{
			get
			{
				return this._month_sign_reward_count;
			}
			set
			{
				this._month_sign_reward_count = value;
			}
		}

		/// <summary>
		/// From this tag on, each flag is followed directly by its count, so flags sit on odd tags
		/// and counts on even tags up to 16.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="open_server_reward_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int open_server_reward_flag
		{
			get
			{
				return this._open_server_reward_flag;
			}
			set
			{
				this._open_server_reward_flag = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="open_server_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int open_server_reward_count
		{
			get
			{
				return this._open_server_reward_count;
			}
			set
			{
				this._open_server_reward_count = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="rush_scene_reward_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int rush_scene_reward_flag
		{
			get
			{
				return this._rush_scene_reward_flag;
			}
			set
			{
				this._rush_scene_reward_flag = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="rush_scene_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int rush_scene_reward_count
		{
			get
			{
				return this._rush_scene_reward_count;
			}
			set
			{
				this._rush_scene_reward_count = value;
			}
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="pvp_winner_reward_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pvp_winner_reward_flag
		{
			get
			{
				return this._pvp_winner_reward_flag;
			}
			set
			{
				this._pvp_winner_reward_flag = value;
			}
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="pvp_winner_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pvp_winner_reward_count
		{
			get
			{
				return this._pvp_winner_reward_count;
			}
			set
			{
				this._pvp_winner_reward_count = value;
			}
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="power_race_reward_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int power_race_reward_flag
		{
			get
			{
				return this._power_race_reward_flag;
			}
			set
			{
				this._power_race_reward_flag = value;
			}
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired=true, Name="power_race_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int power_race_reward_count
		{
			get
			{
				return this._power_race_reward_count;
			}
			set
			{
				this._power_race_reward_count = value;
			}
		}

		[global::ProtoBuf.ProtoMember(13, IsRequired=true, Name="gift_friend_reward_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int gift_friend_reward_flag
		{
			get
			{
				return this._gift_friend_reward_flag;
			}
			set
			{
				this._gift_friend_reward_flag = value;
			}
		}

		[global::ProtoBuf.ProtoMember(14, IsRequired=true, Name="gift_friend_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int gift_friend_reward_count
		{
			get
			{
				return this._gift_friend_reward_count;
			}
			set
			{
				this._gift_friend_reward_count = value;
			}
		}

		/// <summary>
		/// Tag 15 is the highest tag whose key fits in one byte, since (15 &lt;&lt; 3) | 0 is 120.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired=true, Name="pvp_rank_reward_flag", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pvp_rank_reward_flag
		{
			get
			{
				return this._pvp_rank_reward_flag;
			}
			set
			{
				this._pvp_rank_reward_flag = value;
			}
		}

		/// <summary>
		/// Tag 16 needs a two-byte key because (16 &lt;&lt; 3) | 0 is 128, above the one-byte
		/// varint limit of 127. Any tag added after this one costs the same extra byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired=true, Name="pvp_rank_reward_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pvp_rank_reward_count
		{
			get
			{
				return this._pvp_rank_reward_count;
			}
			set
			{
				this._pvp_rank_reward_count = value;
			}
		}

		/// <summary>
		/// Holds fields whose tags this class does not know, so reward data from a longer message
		/// is not dropped when this instance is written again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Every backing field starts at 0, and a new instance writes that 0 for each of the
		/// sixteen tags because all of them are required.
		/// </summary>
		private int _week_sign_flag;

		private int _month_sign_flag;

		private int _week_sign_reward_count;

		private int _month_sign_reward_count;

		private int _open_server_reward_flag;

		private int _open_server_reward_count;

		private int _rush_scene_reward_flag;

		private int _rush_scene_reward_count;

		private int _pvp_winner_reward_flag;

		private int _pvp_winner_reward_count;

		private int _power_race_reward_flag;

		private int _power_race_reward_count;

		private int _gift_friend_reward_flag;

		private int _gift_friend_reward_count;

		private int _pvp_rank_reward_flag;

		private int _pvp_rank_reward_count;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
