/*
 * Pairs a repeated fixed64 guid list under tag 1 with a required State and an int onhookid under
 * tags 2 and 3.
 */
namespace Beltefen
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestOnhook")]
	public  class RequestOnhook : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list exists from construction, so callers add ids to it directly; an empty list
		/// writes nothing under tag 1.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _guid = new global::System.Collections.Generic.List<ulong>();
		
		private State _state;
		private int _onhookid;
		
		

		[global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.FixedSize, Name=@"guid")]
		public global::System.Collections.Generic.List<ulong> guid
		{
			get { return _guid; }
		}
		

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public State state
		{
			get { return _state; }
			set { _state = value; }
		}
        

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int onhookid
		{
			get { return _onhookid; }
			set { _onhookid = value; }
		}
        /// <summary>
        /// Placed after the properties; its position has no effect on the wire format, and it only
        /// stores unknown tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
