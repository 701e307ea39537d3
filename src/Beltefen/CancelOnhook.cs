/*
 * Carries four required fields, a State enum and three ints, each written as a varint under tags 1
 * to 4, with unknown fields kept in the extension store.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelOnhook")]
	public  class CancelOnhook : global::ProtoBuf.IExtensible
	{
		private State _state;
		private int _index;
		private int _listnum;
		private int _onhookid;
		private global::ProtoBuf.IExtension extensionObject;


		/// <summary>
		/// Because IsRequired is set, a zero State is still written, so the reader gets it
		/// explicitly rather than by the field's absence.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public State state
		{
			get { return _state; }
			set { _state = value; }
		}
        

		/// <summary>
		/// TwosComplement sign-extends to 64 bits, so a negative index costs ten varint bytes,
		/// while 0 to 127 take one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
        

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"listnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int listnum
		{
			get { return _listnum; }
			set { _listnum = value; }
		}
        

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int onhookid
		{
			get { return _onhookid; }
			set { _onhookid = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
