/*
 * A protobuf-net request with a draw type and an is_ten flag, both required and written under tags
 * 1 and 2.
 */
using System;
using ProtoBuf;

namespace Beltefen{
	[global::ProtoBuf.ProtoContractAttribute(Name = @"RequestDraw")]
	[global::System.Serializable]
    public class RequestDraw : global::ProtoBuf.IExtensible {
		private DrawType _type;
		
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DrawType type{
			get { return _type; }
			set { _type = value; }
		}
		
		private bool _is_ten;
		/// <summary>
		/// A bool is a varint of 0 or 1; because it is required, false is still sent as 0x10 0x00,
		/// so a receiver sees it explicitly.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"is_ten", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_ten {
			get { return _is_ten; }
			set { _is_ten = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
