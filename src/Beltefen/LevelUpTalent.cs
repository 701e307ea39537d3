/*
 * Names a talent to raise by its TalentType and its talentid, as a two-field protobuf-net message.
 * Both fields are marked required, so both are always written.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to raise one talent.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="LevelUpTalent")]
	[Serializable]
	public class LevelUpTalent : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The enum goes on the wire as the varint of its underlying number, so renumbering
		/// TalentType members changes what peers read.
		/// </summary>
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

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="talentid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int talentid
		{
			get
			{
				return this._talentid;
			}
			set
			{
				this._talentid = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private TalentType _type;

		private int _talentid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
