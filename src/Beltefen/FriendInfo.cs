/*
 * Holds one player's entry as a protobuf-net message. Each public property wraps a private field
 * and carries a field number, and the serializer reads and writes the properties by that number.
 * All nine members are required, so a numeric member is written even when it is zero. Fields this
 * class does not declare are kept in the extension object, so they survive a read and a rewrite.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// One player in a friend, apply, block or recommend list.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="FriendInfo")]
	[Serializable]
	public class FriendInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Fixed64 format makes every guid cost eight bytes after its one tag byte 9, which is (1
		/// &lt;&lt; 3) | 1, however small the value. Changing the DataFormat changes the wire type,
		/// and peers that use field 1 would stop agreeing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="player_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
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

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="player_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string player_name
		{
			get
			{
				return this._player_name;
			}
			set
			{
				this._player_name = value;
			}
		}

		/// <summary>
		/// Varint-encoded like the other int members: 300 takes the two bytes 0xAC 0x02, while any
		/// negative value is sign-extended and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="player_head", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_head
		{
			get
			{
				return this._player_head;
			}
			set
			{
				this._player_head = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="player_level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_level
		{
			get
			{
				return this._player_level;
			}
			set
			{
				this._player_level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="player_fightvalue", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_fightvalue
		{
			get
			{
				return this._player_fightvalue;
			}
			set
			{
				this._player_fightvalue = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="player_viplevel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_viplevel
		{
			get
			{
				return this._player_viplevel;
			}
			set
			{
				this._player_viplevel = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="player_guidid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_guidid
		{
			get
			{
				return this._player_guidid;
			}
			set
			{
				this._player_guidid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="player_guidname", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string player_guidname
		{
			get
			{
				return this._player_guidname;
			}
			set
			{
				this._player_guidname = value;
			}
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="b_gift", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int b_gift
		{
			get
			{
				return this._b_gift;
			}
			set
			{
				this._b_gift = value;
			}
		}

		/// <summary>
		/// protobuf-net calls this with createIfMissing true when a read meets an undeclared field
		/// number, and the returned store keeps those bytes so they are written back out. With
		/// false, it returns null while nothing has been stored.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private string _player_name;

		private int _player_head;

		private int _player_level;

		private int _player_fightvalue;

		private int _player_viplevel;

		private int _player_guidid;

		private string _player_guidname;

		private int _b_gift;

		/// <summary>
		/// Stays null until the first unknown field arrives, and is passed by ref so the helper can
		/// create it in place.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
	}
}
