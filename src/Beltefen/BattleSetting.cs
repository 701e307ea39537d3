/*
 * Defines a protobuf-net message with two repeated int lists and one required int, plus an
 * extension store that keeps unknown fields across a read and a rewrite.
 */
namespace Beltefen
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleSetting")]
	public  class BattleSetting : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both lists are created with the object and never reassigned, so their getters never
		/// return null; with no setter, protobuf-net fills these existing lists when reading.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _auto_smelt_quality = new global::System.Collections.Generic.List<int>();
		private readonly global::System.Collections.Generic.List<int> _auto_sell_quality = new global::System.Collections.Generic.List<int>();
		private int _hprevert_limit;
		
		private global::ProtoBuf.IExtension extensionObject;


		[global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"auto_smelt_quality")]
		public global::System.Collections.Generic.List<int> auto_smelt_quality
		{
			get { return _auto_smelt_quality; }
		}
		

		[global::ProtoBuf.ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"auto_sell_quality")]
		public global::System.Collections.Generic.List<int> auto_sell_quality
		{
			get { return _auto_sell_quality; }
		}
		

		/// <summary>
		/// IsRequired makes the value go on the wire even when it is 0: key byte (3&lt;&lt;3) = 24
		/// plus a one-byte varint, two bytes in all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hprevert_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hprevert_limit
		{
			get { return _hprevert_limit; }
			set { _hprevert_limit = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
