/*
 * Has no members of its own, so it serializes to an empty body and the receiver acts on the type
 * alone. Fields with unknown tags stay in the extension slot.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="AskRecommendFriends")]
	[Serializable]
	public class AskRecommendFriends : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
