/*
 * Three independent serializable battle messages: a per-scene record of counts with a list of
 * strings, a single refresh-time setting and a single pause value. protobuf-net encodes their int
 * fields as varints by tag and keeps unrecognised fields in each instance's extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Beltefen
{
	[ProtoContract(Name="BattleTimes"), Serializable]
	public class BattleTimes : IExtensible
	{
		private int _battle_sceneid;
		private int _battle_times;
		private int _scene_explored;
		private int _map_boss_interval;
		/// <summary>
		/// Created once with the instance and exposed without a setter, so deserialisation appends
		/// incoming strings; merging into a reused object keeps the earlier entries.
		/// </summary>
		private readonly List<string> _mashals = new List<string>();
		private IExtension extensionObject;
		/// <summary>
		/// TwosComplement gives plain varints: a value of 5 takes one byte, while any negative
		/// value takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="battle_sceneid", DataFormat=DataFormat.TwosComplement)]
		public int battle_sceneid
		{
			get
			{
				return this._battle_sceneid;
			}
			set
			{
				this._battle_sceneid = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="battle_times", DataFormat=DataFormat.TwosComplement)]
		public int battle_times
		{
			get
			{
				return this._battle_times;
			}
			set
			{
				this._battle_times = value;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="scene_explored", DataFormat=DataFormat.TwosComplement)]
		public int scene_explored
		{
			get
			{
				return this._scene_explored;
			}
			set
			{
				this._scene_explored = value;
			}
		}
		[ProtoMember(4, IsRequired=true, Name="map_boss_interval", DataFormat=DataFormat.TwosComplement)]
		public int map_boss_interval
		{
			get
			{
				return this._map_boss_interval;
			}
			set
			{
				this._map_boss_interval = value;
			}
		}
		/// <summary>
		/// No IsRequired here, so an empty list writes nothing at all.
		/// </summary>
		[ProtoMember(5, Name="mashals", DataFormat=DataFormat.Default)]
		public List<string> mashals
		{
			get
			{
				return this._mashals;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[ProtoContract(Name="SetBattleRefreshMonsterTime"), Serializable]
	public class SetBattleRefreshMonsterTime : IExtensible
	{
		private int _RefreshMonsterTime;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="RefreshMonsterTime", DataFormat=DataFormat.TwosComplement)]
		public int RefreshMonsterTime
		{
			get
			{
				return this._RefreshMonsterTime;
			}
			set
			{
				this._RefreshMonsterTime = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[ProtoContract(Name="BattleGrounddata"), Serializable]
	public class BattleGrounddata : IExtensible
	{
		/// <summary>
		/// Held as an int, not a bool; the class accepts any int value.
		/// </summary>
		private int _pause;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="pause", DataFormat=DataFormat.TwosComplement)]
		public int pause
		{
			get
			{
				return this._pause;
			}
			set
			{
				this._pause = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
