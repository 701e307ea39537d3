/*
 * Carries two required ints, guid and offline, both as varints under tags 1 and 2.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestOnhookInfo")]
	public  class RequestOnhookInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This guid is an int sent as a varint, not a ulong fixed64 as in the other guid fields,
		/// so a negative value costs ten bytes.
		/// </summary>
		private int _guid;
		private int _offline;
		private global::ProtoBuf.IExtension extensionObject;


		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
        

		/// <summary>
		/// An offline of 0 is still written because it is required: key 16 and one zero byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"offline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int offline
		{
			get { return _offline; }
			set { _offline = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
