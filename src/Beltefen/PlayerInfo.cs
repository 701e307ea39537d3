/*
 * A protobuf-net message naming one attribute and carrying its values in two repeated lists:
 * 32-bit ints as varints and unsigned 64-bit values as fixed64. The lists are independent, so this
 * class alone does not show which list, or whether both, a given attribute uses.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen {
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PlayerInfo")]
	[global::System.Serializable]
	public class PlayerInfo : global::ProtoBuf.IExtensible {
		private string _attribute_name;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"attribute_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string attribute_name {
			get { return _attribute_name; }
			set { _attribute_name = value; }
		}
		private readonly global::System.Collections.Generic.List<int> _attribute_value = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Repeated and unpacked varints, with each element given its own key; for example, values
		/// [5, 7] encode as 0x10 0x05 0x10 0x07.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"attribute_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> attribute_value {
			get { return _attribute_value; }
		}
		
		private readonly global::System.Collections.Generic.List<ulong> _attribute_value_64 = new global::System.Collections.Generic.List<ulong>();
		/// <summary>
		/// Each element takes a key byte 0x19 plus eight fixed bytes, whatever its size.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(3, Name=@"attribute_value_64", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public List<ulong> attribute_value_64 {
			get { return _attribute_value_64; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
