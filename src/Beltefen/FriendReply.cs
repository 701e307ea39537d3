/*
 * Carries one required Result value under tag 1, written as a varint of its numeric value,
 * together with an extension slot for unknown fields.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="FriendReply")]
	[Serializable]
	public class FriendReply : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="result", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private Result _result;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
