/*
 * Holds four required fields: name and msg as length-prefixed UTF-8 strings at 1 and 2, type as a
 * varint at 3, and player_guid as a fixed 8-byte value at 4.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// A chat line broadcast by the server.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ChatReply")]
	[Serializable]
	public class ChatReply : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		/// <summary>
		/// The length prefix protobuf-net writes for msg is its UTF-8 byte count, not its character
		/// count, so one non-ASCII character can add several bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="msg", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string msg
		{
			get
			{
				return this._msg;
			}
			set
			{
				this._msg = value;
			}
		}

		/// <summary>
		/// type is a bare int with no enum behind it, so any value passes through unchecked.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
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

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="player_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong player_guid
		{
			get
			{
				return this._player_guid;
			}
			set
			{
				this._player_guid = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _name;

		private string _msg;

		private int _type;

		private ulong _player_guid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
