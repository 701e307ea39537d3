/*
 * Has no fields at all, so it encodes to an empty body and the receiver acts on its type. Unknown
 * fields stay in the extension slot.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="PlayerAchievementRequest")]
	[Serializable]
	public class PlayerAchievementRequest : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
