/*
 * Carries seven required int counters under tags 1 to 7. Each one is written even when it is 0, so
 * the reader gets every value explicitly rather than inferring a default.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="DayRefreshData")]
	[Serializable]
	public class DayRefreshData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// TwosComplement is a plain varint, so 3 takes one byte and 300 takes two. A negative
		/// count such as -1 is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="cow_farm_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int cow_farm_count
		{
			get
			{
				return this._cow_farm_count;
			}
			set
			{
				this._cow_farm_count = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="rain_bow_farm_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int rain_bow_farm_count
		{
			get
			{
				return this._rain_bow_farm_count;
			}
			set
			{
				this._rain_bow_farm_count = value;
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

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="take_rank_reward_today", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int take_rank_reward_today
		{
			get
			{
				return this._take_rank_reward_today;
			}
			set
			{
				this._take_rank_reward_today = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="pvp_challenge_times", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int pvp_challenge_times
		{
			get
			{
				return this._pvp_challenge_times;
			}
			set
			{
				this._pvp_challenge_times = value;
			}
		}

		/// <summary>
		/// The tag numbers identify each counter on the wire. Changing one, or reusing a tag for
		/// another counter, makes data already written decode into the wrong property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="babel_challenge_times", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int babel_challenge_times
		{
			get
			{
				return this._babel_challenge_times;
			}
			set
			{
				this._babel_challenge_times = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="gold_draw_times", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int gold_draw_times
		{
			get
			{
				return this._gold_draw_times;
			}
			set
			{
				this._gold_draw_times = value;
			}
		}

		/// <summary>
		/// The extension slot holds fields whose tags this class does not know. Data from a message
		/// with more counters is therefore kept when this instance is written again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// All backing fields start at 0, which is what a new instance writes for any counter whose
		/// setter is never called.
		/// </summary>
		private int _cow_farm_count;

		private int _rain_bow_farm_count;

		private int _donate_today;

		private int _take_rank_reward_today;

		private int _pvp_challenge_times;

		private int _babel_challenge_times;

		private int _gold_draw_times;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
