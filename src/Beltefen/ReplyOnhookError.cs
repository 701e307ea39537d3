/*
 * Reports an onhook outcome as a single required Result enum under tag 1, written as a varint even
 * when it is the enum's zero value.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyOnhookError")]
	public  class ReplyOnhookError : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds default(Result), numeric zero, until it is set or read.
		/// </summary>
		private Result _succeed;
		
		private global::ProtoBuf.IExtension extensionObject;


		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"succeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Result succeed
		{
			get { return _succeed; }
			set { _succeed = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
