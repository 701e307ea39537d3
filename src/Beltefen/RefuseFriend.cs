/*
 * Carries a list of player guids under tag 1, each as a fixed eight-byte value with its own key
 * since the field is not packed.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="RefuseFriend")]
	[Serializable]
	public class RefuseFriend : global::ProtoBuf.IExtensible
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
		/// The list is created up front and has no setter, so it is never null. Reading adds
		/// elements to it, and an empty list writes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _player_guid = new global::System.Collections.Generic.List<ulong>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
