/*
 * A protobuf-net message carrying one 64-bit guid as fixed64; the field uses tag 2, not 1, so a
 * peer must read tag 2 to find it.
 */
using System;
using ProtoBuf;

namespace Beltefen{	
	[global::ProtoBuf.ProtoContractAttribute(Name = @"EquipIndentify")]
	[global::System.Serializable]
	public class EquipIndentify : IExtensible{
		private UInt64 _guid;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 guid
		{
          get { return _guid; }
          set { _guid = value; }
        }
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
