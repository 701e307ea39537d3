/*
 * Bundles what a client sends to log in as one protobuf-net message, with fields numbered 1 to 9:
 * account, password, login key, login type, version, channel, sub-channel, platform and device id.
 * Every field is required and is therefore always written. Eight of the fields are strings encoded
 * as length-prefixed UTF-8, and type is an enum encoded as a varint.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Login with account data, client version and channel.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="LoginRequest")]
	[Serializable]
	public class LoginRequest : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="account", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string account
		{
			get
			{
				return this._account;
			}
			set
			{
				this._account = value;
			}
		}

		/// <summary>
		/// The password is carried as a plain string field like the others, and nothing in this
		/// class transforms it before serialization.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="password", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string password
		{
			get
			{
				return this._password;
			}
			set
			{
				this._password = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="loginkey", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string loginkey
		{
			get
			{
				return this._loginkey;
			}
			set
			{
				this._loginkey = value;
			}
		}

		/// <summary>
		/// LoginType is written as its underlying integer, so the numbers of its members must match
		/// on both sides.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public LoginType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="version", DataFormat=global::ProtoBuf.DataFormat.Default)]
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

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="channel", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string channel
		{
			get
			{
				return this._channel;
			}
			set
			{
				this._channel = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="sub_channel", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string sub_channel
		{
			get
			{
				return this._sub_channel;
			}
			set
			{
				this._sub_channel = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="plat", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string plat
		{
			get
			{
				return this._plat;
			}
			set
			{
				this._plat = value;
			}
		}

		/// <summary>
		/// Field 9 is the highest number in use, so a new field must take an unused number such as
		/// 10 rather than reuse an existing one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="udid", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string udid
		{
			get
			{
				return this._udid;
			}
			set
			{
				this._udid = value;
			}
		}

		/// <summary>
		/// Gives protobuf-net the store for fields numbered outside 1 to 9, creating it on first
		/// need when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _account;

		private string _password;

		private string _loginkey;

		private LoginType _type;

		private string _version;

		private string _channel;

		private string _sub_channel;

		private string _plat;

		private string _udid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
