/*
 * Serializable messages for fight replies, battle state and end-of-battle results. BattleResult
 * always carries the victor and battle type, then up to six optional nested result messages, two
 * of which, MapPushResult and ArenaBattleResult, are defined below. The class does not enforce
 * that only the result matching battle_type is set, so several may be filled, or none.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Beltefen
{
	/// <summary>
	/// Reply carrying a battle type, an id, a time limit and a result code, all required.
	/// </summary>
	[ProtoContract(Name="FightRequestReply"), Serializable]
	public class FightRequestReply : IExtensible
	{
		private BattleType _battle_type;
		private int _some_id;
		private int _limit_time;
		private int _result;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="battle_type", DataFormat=DataFormat.TwosComplement)]
		public BattleType battle_type
		{
			get
			{
				return this._battle_type;
			}
			set
			{
				this._battle_type = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="some_id", DataFormat=DataFormat.TwosComplement)]
		public int some_id
		{
			get
			{
				return this._some_id;
			}
			set
			{
				this._some_id = value;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="limit_time", DataFormat=DataFormat.TwosComplement)]
		public int limit_time
		{
			get
			{
				return this._limit_time;
			}
			set
			{
				this._limit_time = value;
			}
		}
		/// <summary>
		/// A bare int code with no enum to bound it; a negative value is carried as is and costs
		/// ten bytes on the wire.
		/// </summary>
		[ProtoMember(4, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public int result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Three required enums giving a battle's type, state and winner, each encoded as the varint of
	/// its underlying value.
	/// </summary>
	[ProtoContract(Name="BattleStateReply"), Serializable]
	public class BattleStateReply : IExtensible
	{
		private BattleType _battle_type;
		private BattleGroundState _state;
		private BattleVictor _victor;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="battle_type", DataFormat=DataFormat.TwosComplement)]
		public BattleType battle_type
		{
			get
			{
				return this._battle_type;
			}
			set
			{
				this._battle_type = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="state", DataFormat=DataFormat.TwosComplement)]
		public BattleGroundState state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="victor", DataFormat=DataFormat.TwosComplement)]
		public BattleVictor victor
		{
			get
			{
				return this._victor;
			}
			set
			{
				this._victor = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Only victor and battle_type are required: with both at zero and no nested result set, the
	/// message encodes to four bytes, one tag byte and one zero byte for each.
	/// </summary>
	[ProtoContract(Name="BattleResult"), Serializable]
	public class BattleResult : IExtensible
	{
		private BattleVictor _victor;
		private BattleType _battle_type;
		private MapPushResult _mappush;
		private ChallengeBossResult _challengeboss;
		private BabelResult _babel;
		private ActivityBattleEnd _activityend;
		private ArenaBattleResult _arenabattle;
		private HoursPvpBattleResult _hourspvp;
		private IExtension extensionObject;
		/// <summary>
		/// victor sits under tag 1 here but under tag 3 in BattleStateReply; tag numbers are scoped
		/// to each message, so the same enum can use different tags.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="victor", DataFormat=DataFormat.TwosComplement)]
		public BattleVictor victor
		{
			get
			{
				return this._victor;
			}
			set
			{
				this._victor = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="battle_type", DataFormat=DataFormat.TwosComplement)]
		public BattleType battle_type
		{
			get
			{
				return this._battle_type;
			}
			set
			{
				this._battle_type = value;
			}
		}
		/// <summary>
		/// Tags 3 to 8 are optional nested results that start null and are omitted from output
		/// while null; a reader gets null for each one that is absent.
		/// </summary>
		[DefaultValue(null), ProtoMember(3, IsRequired=false, Name="mappush", DataFormat=DataFormat.Default)]
		public MapPushResult mappush
		{
			get
			{
				return this._mappush;
			}
			set
			{
				this._mappush = value;
			}
		}
		[ProtoMember(4, IsRequired=false, Name="challengeboss", DataFormat=DataFormat.Default), DefaultValue(null)]
		public ChallengeBossResult challengeboss
		{
			get
			{
				return this._challengeboss;
			}
			set
			{
				this._challengeboss = value;
			}
		}
		[DefaultValue(null), ProtoMember(5, IsRequired=false, Name="babel", DataFormat=DataFormat.Default)]
		public BabelResult babel
		{
			get
			{
				return this._babel;
			}
			set
			{
				this._babel = value;
			}
		}
		[ProtoMember(6, IsRequired=false, Name="activityend", DataFormat=DataFormat.Default), DefaultValue(null)]
		public ActivityBattleEnd activityend
		{
			get
			{
				return this._activityend;
			}
			set
			{
				this._activityend = value;
			}
		}
		[ProtoMember(7, IsRequired=false, Name="arenabattle", DataFormat=DataFormat.Default), DefaultValue(null)]
		public ArenaBattleResult arenabattle
		{
			get
			{
				return this._arenabattle;
			}
			set
			{
				this._arenabattle = value;
			}
		}
		[DefaultValue(null), ProtoMember(8, IsRequired=false, Name="hourspvp", DataFormat=DataFormat.Default)]
		public HoursPvpBattleResult hourspvp
		{
			get
			{
				return this._hourspvp;
			}
			set
			{
				this._hourspvp = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Required rating enum paired with a required reward amount.
	/// </summary>
	[ProtoContract(Name="MapPushResult"), Serializable]
	public class MapPushResult : IExtensible
	{
		private FightRatings _ratings;
		private int _ratings_rewardgold;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="ratings", DataFormat=DataFormat.TwosComplement)]
		public FightRatings ratings
		{
			get
			{
				return this._ratings;
			}
			set
			{
				this._ratings = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="ratings_rewardgold", DataFormat=DataFormat.TwosComplement)]
		public int ratings_rewardgold
		{
			get
			{
				return this._ratings_rewardgold;
			}
			set
			{
				this._ratings_rewardgold = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Two required ints; a default instance still encodes both as zeros, four bytes in all.
	/// </summary>
	[ProtoContract(Name="ArenaBattleResult"), Serializable]
	public class ArenaBattleResult : IExtensible
	{
		private int _honorvalue;
		private int _playerchallengetimes;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="honorvalue", DataFormat=DataFormat.TwosComplement)]
		public int honorvalue
		{
			get
			{
				return this._honorvalue;
			}
			set
			{
				this._honorvalue = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="playerchallengetimes", DataFormat=DataFormat.TwosComplement)]
		public int playerchallengetimes
		{
			get
			{
				return this._playerchallengetimes;
			}
			set
			{
				this._playerchallengetimes = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
