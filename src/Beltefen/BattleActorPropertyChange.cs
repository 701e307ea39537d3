/*
 * Pairs an actor guid and an integer marker with a list of PropertyChange entries as the protobuf
 * message BattleActorPropertyChange, which differs from ActorPropertyChange by that extra field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"BattleActorPropertyChange")]
	public class BattleActorPropertyChange : IExtensible
	{
		private ulong _actor_guid;
		private int _is_battle_change;
		/// <summary>
		/// The list is readonly and never null, and protobuf-net appends decoded entries to it
		/// because the property has no setter.
		/// </summary>
		private readonly List<Beltefen.PropertyChange> _changes = new List<Beltefen.PropertyChange>();
		[ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		/// <summary>
		/// This field is an int, not a bool, so any integer that is set is written as a varint and
		/// read back unchanged.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"is_battle_change", DataFormat = DataFormat.TwosComplement)]
		public int is_battle_change
		{
			get { return _is_battle_change; }
			set { _is_battle_change = value; }
		}
		[ProtoMember(3, Name=@"changes", DataFormat = DataFormat.Default)]
		public List<Beltefen.PropertyChange> changes
		{
			get { return _changes; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
