/*
 * Carries a single required string under tag 1, written length-prefixed as UTF-8. The property is
 * declared after the extension method, but the wire order follows tag numbers, not declaration
 * order.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="FindPlayer")]
	[Serializable]
	public class FindPlayer : global::ProtoBuf.IExtensible
	{
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="nameorid", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string nameorid
		{
			get
			{
				return this._nameorid;
			}
			set
			{
				this._nameorid = value;
			}
		}

		private string _nameorid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
