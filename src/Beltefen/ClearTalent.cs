/*
 * Holds one required TalentType at field 1, written as the enum's integer value in a varint.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to reset one talent tree.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ClearTalent")]
	[Serializable]
	public class ClearTalent : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public TalentType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The field holds the TalentType with value 0 until it is set, and that value is still
		/// written because the member is required.
		/// </summary>
		private TalentType _type;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
