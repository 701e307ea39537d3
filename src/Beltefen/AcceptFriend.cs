/*
 * Carries a list of player guids under tag 1 and keeps any fields with unknown tags in its
 * extension slot, so they survive a read and rewrite. Each guid is written as a fixed eight-byte
 * value with its own key, because the field is not packed.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="AcceptFriend")]
	[Serializable]
	public class AcceptFriend : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="player_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public global::System.Collections.Generic.List<ulong> player_guid
		{
			get
			{
				return this._player_guid;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The list is created up front and is readonly, so it is never null and the deserializer
		/// fills it through the getter. An empty list writes nothing at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _player_guid = new global::System.Collections.Generic.List<ulong>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
