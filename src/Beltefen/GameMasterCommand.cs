/*
 * Carries one command string to the server as a one-field message.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Debug command text for the server.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GameMasterCommand")]
	[Serializable]
	public class GameMasterCommand : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required, so the string is always written as a length-prefixed UTF-8 record; an empty
		/// string still costs a tag byte and a zero length byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _name;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
