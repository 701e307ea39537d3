/*
 * Holds three required fields: name as a length-prefixed UTF-8 string at 1, and gender and
 * icon_index as varints at 2 and 3.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to create the player.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="CreatePlayer")]
	[Serializable]
	public class CreatePlayer : global::ProtoBuf.IExtensible
	{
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

		/// <summary>
		/// gender is a plain int, not an enum, so any value is sent unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="gender", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int gender
		{
			get
			{
				return this._gender;
			}
			set
			{
				this._gender = value;
			}
		}

		/// <summary>
		/// icon_index is passed on as set, and an index from 0 to 127 takes one byte after the tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="icon_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int icon_index
		{
			get
			{
				return this._icon_index;
			}
			set
			{
				this._icon_index = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _name;

		private int _gender;

		private int _icon_index;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
