/*
 * Has no fields, so its body encodes to zero bytes and the message type alone carries the request.
 * Unknown fields are kept in the extension slot.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="AskFriendInfo")]
	[Serializable]
	public class AskFriendInfo : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
