/*
 * Pairs a repeated int onhookid list under tag 1 with a required int index under tag 2, plus the
 * extension store.
 */
namespace Beltefen
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmithingRecipeList")]
	public  class SmithingRecipeList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Non-packed, so each entry is its own key and varint: ids 5 and 300 cost 2 + 3 = 5 bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _onhookid = new global::System.Collections.Generic.List<int>();
		
		private int _index;
		private global::ProtoBuf.IExtension extensionObject;


		[global::ProtoBuf.ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name=@"onhookid")]
		public global::System.Collections.Generic.List<int> onhookid
		{
			get { return _onhookid; }
		}
		

		/// <summary>
		/// Required, so an index of 0 is sent as key 16 and one zero byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
