/*
 * Answers a login with a Result code and a version string. Both fields are required, so the
 * serializer writes them even when they hold default values.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Outcome of LoginRequest; version is the server version.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="LoginReply")]
	[Serializable]
	public class LoginReply : global::ProtoBuf.IExtensible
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

		/// <summary>
		/// Strings are written as length-prefixed UTF-8 bytes, so an empty version still costs the
		/// tag and a zero length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="version", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		/// <summary>
		/// Creates the extension store only when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private Result _result;

		private string _version;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
