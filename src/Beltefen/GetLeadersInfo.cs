/*
 * Has no fields, so the message type alone makes the request and the body is empty. Unknown tags
 * are kept in the extension slot.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="GetLeadersInfo")]
	[Serializable]
	public class GetLeadersInfo : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
