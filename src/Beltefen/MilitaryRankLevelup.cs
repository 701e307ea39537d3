/*
 * Has no fields, so the body is empty and the type alone carries the request. Fields with unknown
 * tags are kept in its extension slot.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="MilitaryRankLevelup")]
	[Serializable]
	public class MilitaryRankLevelup : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
