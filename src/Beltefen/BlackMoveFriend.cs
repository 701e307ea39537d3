/*
 * Carries a single player guid under tag 1, written as a fixed eight-byte value. The member is
 * required, so a guid of 0 is still written, and fields with unknown tags are kept for rewriting.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="BlackMoveFriend")]
	[Serializable]
	public class BlackMoveFriend : global::ProtoBuf.IExtensible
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
