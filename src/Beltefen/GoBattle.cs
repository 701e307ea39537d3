/*
 * Sends a BattleType value and an int id as two required varint fields.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to enter a battle of a type in a scene.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GoBattle")]
	[Serializable]
	public class GoBattle : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The enum goes out as its integer value and is mapped back on read, so existing
		/// BattleType members must keep their numbers for both sides to agree.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public BattleType type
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

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private BattleType _type;

		private int _id;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
