using System;

namespace Beltefen
{
	/// <summary>
	/// Request to go back to the battle the player started from.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GoStartBattle")]
	[Serializable]
	public class GoStartBattle : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
