/*
 * Has the same layout as ApplyInfos: one repeated FriendInfo message at field 1, plus the
 * IExtensible store for unknown fields.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Players on the block list.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="BlackInfos")]
	[Serializable]
	public class BlackInfos : global::ProtoBuf.IExtensible
	{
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

		/// <summary>
		/// The list is readonly and created here, so callers fill it with Add and never replace it;
		/// an empty list serializes to zero bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FriendInfo> _infos = new global::System.Collections.Generic.List<FriendInfo>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
