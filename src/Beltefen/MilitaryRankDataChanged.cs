/*
 * Carries four required ints under tags 1 to 4: a rank, a reward-taken value for today, today's
 * donation and a prestige total. Each is written as a varint even when it is 0, so the receiver
 * gets all four every time.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="MilitaryRankDataChanged")]
	[Serializable]
	public class MilitaryRankDataChanged : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Plain varint encoding: a rank of 5 takes one byte, but a negative value would take ten
		/// because it is sign-extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="military_rank", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int military_rank
		{
			get
			{
				return this._military_rank;
			}
			set
			{
				this._military_rank = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="take_mrank_reward_today", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int take_mrank_reward_today
		{
			get
			{
				return this._take_mrank_reward_today;
			}
			set
			{
				this._take_mrank_reward_today = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="donate_today", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int donate_today
		{
			get
			{
				return this._donate_today;
			}
			set
			{
				this._donate_today = value;
			}
		}

		/// <summary>
		/// The prestige total varies most in size. For example, 20000 takes three bytes, since it
		/// is above 16383, the largest two-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="player_prestige", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_prestige
		{
			get
			{
				return this._player_prestige;
			}
			set
			{
				this._player_prestige = value;
			}
		}

		/// <summary>
		/// Stores fields with unknown tags, so they are carried through when this message is
		/// written again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _military_rank;

		private int _take_mrank_reward_today;

		private int _donate_today;

		private int _player_prestige;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
