using System;

namespace Beltefen
{
	/// <summary>
	/// Request to go back to the default battle.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GoDefaultBattle")]
	[Serializable]
	public class GoDefaultBattle : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
