/*
 * Declares a request carrying one code string and a reply carrying one result as protobuf-net
 * messages. The two share no fields: tag 1 is a length-prefixed string in the request and a varint
 * in the reply.
 */
using System;
using ProtoBuf;

namespace Beltefen{
	[global::ProtoBuf.ProtoContractAttribute(Name = @"ExchangeCodeRequest")]
	[global::System.Serializable]
	public class ExchangeCodeRequest : IExtensible{
		private string _code;
		/// <summary>
		/// Required string, written as length-prefixed UTF-8 under tag 1; an empty string still
		/// writes the key and a zero length.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string code
		{
			get { return _code; }
			set { _code = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContractAttribute(Name = @"ExchangeCodeReply")]
	[global::System.Serializable]
    public class ExchangeCodeReply : IExtensible{
		private Result _ret;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Result ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
