/*
 * Holds a repeated list of nested FriendInfo messages at field 1, each written with its own tag
 * and length prefix.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Players who asked to become friends.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ApplyInfos")]
	[Serializable]
	public class ApplyInfos : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The property has no setter, so protobuf-net adds the items it reads to the list made at
		/// construction, and the list is never null. Reading into an instance that already holds
		/// items adds to them rather than replacing them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="infos", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FriendInfo> infos
		{
			get
			{
				return this._infos;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly global::System.Collections.Generic.List<FriendInfo> _infos = new global::System.Collections.Generic.List<FriendInfo>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
