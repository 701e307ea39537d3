/*
 * Replies with a required fixed64 guid and four optional fields; an optional field equal to its
 * DefaultValue is left off the wire and comes back from the field's initial value when read.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplyOnhook")]
	public  class ReplyOnhook : global::ProtoBuf.IExtensible
	{
		private ulong _guid;
		/// <summary>
		/// Initialized to State.REST to match the DefaultValue attribute: a REST state is not
		/// written, so the reader relies on this initializer to get REST back.
		/// </summary>
		private State _state = State.REST;
		private int _onhookid;
		private ulong _starttime;
		private ulong _lefttime;
		
		private global::ProtoBuf.IExtension extensionObject;


		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		[global::System.ComponentModel.DefaultValue(State.REST)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public State state
		{
			get { return _state; }
			set { _state = value; }
		}

		/// <summary>
		/// An onhookid of 0 is omitted when writing, and an omitted field reads back as the field's
		/// own default of 0.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int onhookid
		{
			get { return _onhookid; }
			set { _onhookid = value; }
		}

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		/// <summary>
		/// Attribute order does not matter; like starttime, lefttime is fixed64 and omitted when 0,
		/// and otherwise costs one key byte plus eight.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lefttime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong lefttime
		{
			get { return _lefttime; }
			set { _lefttime = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
