using System;

namespace Beltefen
{
	/// <summary>
	/// Slot operation reply; the client reads no field.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="EquipSlotReply")]
	[Serializable]
	public class EquipSlotReply : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
