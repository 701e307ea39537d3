/*
 * Carries one activity battle result as a protobuf-net message, with four required varint integers
 * at field numbers 1 to 4 and a repeated list of 64-bit guids at field 5. Fields the class does
 * not declare are kept in extensionObject through the IExtensible hook, so a later write still
 * includes them.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Cow and rainbow farm result: kills, exp, gold, remaining farm count, dropped equipment guids.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ActivityBattleEnd")]
	[Serializable]
	public class ActivityBattleEnd : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// IsRequired makes protobuf-net write this value even when it is 0, so a zero still
		/// reaches the other side; fields 2 to 4 work the same way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="int_value1", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int int_value1
		{
			get
			{
				return this._int_value1;
			}
			set
			{
				this._int_value1 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="int_value2", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int int_value2
		{
			get
			{
				return this._int_value2;
			}
			set
			{
				this._int_value2 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="int_value3", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int int_value3
		{
			get
			{
				return this._int_value3;
			}
			set
			{
				this._int_value3 = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="int_value4", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int int_value4
		{
			get
			{
				return this._int_value4;
			}
			set
			{
				this._int_value4 = value;
			}
		}

		/// <summary>
		/// The list has no setter, so the serializer fills the list created at construction and it
		/// is never null. FixedSize gives each guid 8 bytes plus a one-byte tag, so three guids
		/// take 27 bytes, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="equips", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public global::System.Collections.Generic.List<ulong> equips
		{
			get
			{
				return this._equips;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _int_value1;

		private int _int_value2;

		private int _int_value3;

		private int _int_value4;

		private readonly global::System.Collections.Generic.List<ulong> _equips = new global::System.Collections.Generic.List<ulong>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
