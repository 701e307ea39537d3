/*
 * Holds one required Result value at field 1, sent as the enum's integer in a varint.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Outcome of CreatePlayer.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="CreatePlayerReply")]
	[Serializable]
	public class CreatePlayerReply : global::ProtoBuf.IExtensible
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

		/// <summary>
		/// The field holds the Result with value 0 until it is assigned, and that value is still
		/// written because the member is required.
		/// </summary>
		private Result _result;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
