/*
 * Carries one player guid under tag 1 as a fixed eight-byte value. IsRequired makes protobuf-net
 * write it even when it is 0, so a zero guid still reaches the reader.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="AddFriend")]
	[Serializable]
	public class AddFriend : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="player_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong player_guid
		{
			get
			{
				return this._player_guid;
			}
			set
			{
				this._player_guid = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
