/*
 * Serializable message pairing a list of enemy actors with a battle mode; protobuf-net reads and
 * writes it by the tag numbers on its properties and keeps unrecognised fields in the per-instance
 * extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Beltefen
{
	[ProtoContract(Name="ActorInBattleEnemies"), Serializable]
	public class ActorInBattleEnemies : IExtensible
	{
		private BattleType _modetype;
		/// <summary>
		/// The list is created with the object and has no setter, so deserialisation appends into
		/// it.
		/// </summary>
		private readonly List<ActorInBattle> _enemies = new List<ActorInBattle>();
		private IExtension extensionObject;
		[ProtoMember(1, Name="enemies", DataFormat=DataFormat.Default)]
		public List<ActorInBattle> enemies
		{
			get
			{
				return this._enemies;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="modetype", DataFormat=DataFormat.TwosComplement)]
		public BattleType modetype
		{
			get
			{
				return this._modetype;
			}
			set
			{
				this._modetype = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
