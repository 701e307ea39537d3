/*
 * Wraps one required 64-bit guid, written fixed-size as key 9, that is (1<<3)|1, followed by eight
 * little-endian bytes whatever its value.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FinishOnhook")]
	public  class FinishOnhook : global::ProtoBuf.IExtensible
	{
		private ulong _guid;
		private global::ProtoBuf.IExtension extensionObject;


		/// <summary>
		/// FixedSize keeps the cost at eight bytes even for 0, unlike a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
