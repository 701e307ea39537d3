/*
 * Carries one required mailid as a fixed 64-bit value at field 1.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to delete a mail; the server echoes it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="DeleteMail")]
	[Serializable]
	public class DeleteMail : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The id is written as a one-byte tag plus 8 bytes, 9 bytes in all, whatever its value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="mailid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong mailid
		{
			get
			{
				return this._mailid;
			}
			set
			{
				this._mailid = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _mailid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
