/*
 * Wraps a list of FriendInfo entries under tag 1. Each entry is written as a separate
 * length-prefixed embedded message.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="RecommendInfos")]
	[Serializable]
	public class RecommendInfos : global::ProtoBuf.IExtensible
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
		/// The list is readonly and never null. Deserializing appends to it through the getter, and
		/// an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FriendInfo> _infos = new global::System.Collections.Generic.List<FriendInfo>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
