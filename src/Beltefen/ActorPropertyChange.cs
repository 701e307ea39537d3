/*
 * Groups PropertyChange entries under one actor guid as the protobuf message ActorPropertyChange,
 * and protobuf-net fills the list entry by entry while reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ActorPropertyChange")]
	public class ActorPropertyChange : IExtensible
	{
		private ulong _actor_guid;
		/// <summary>
		/// The list is created once and is readonly, so it is never null; with no setter,
		/// protobuf-net adds decoded entries to this same instance.
		/// </summary>
		private readonly List<Beltefen.PropertyChange> _changes = new List<Beltefen.PropertyChange>();
		[ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		/// <summary>
		/// Repeated field: each entry is written as its own length-delimited record under tag 2,
		/// and an empty list writes nothing.
		/// </summary>
		[ProtoMember(2, Name=@"changes", DataFormat = DataFormat.Default)]
		public List<Beltefen.PropertyChange> changes
		{
			get { return _changes; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
