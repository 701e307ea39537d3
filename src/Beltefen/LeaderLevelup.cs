/*
 * Has no members, so it serializes to an empty body and its type is the whole message. Unknown
 * fields are kept in the extension slot.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="LeaderLevelup")]
	[Serializable]
	public class LeaderLevelup : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
