/*
 * Describes one leader entry with five required fields in tag order: a guid (fixed eight bytes), a
 * name (length-prefixed UTF-8), and three ints for rank, prestige and head icon. All five are
 * written even at their default values.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="Leader")]
	[Serializable]
	public class Leader : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// FixedSize always costs nine bytes here, a one-byte key of (1 &lt;&lt; 3) | 1 = 9
		/// followed by eight value bytes, whatever the guid is.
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
		/// The three ints are plain varints. A prestige of 1000, for example, takes two bytes after
		/// its one-byte key, while any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="player_rank", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_rank
		{
			get
			{
				return this._player_rank;
			}
			set
			{
				this._player_rank = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="player_prestige", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_prestige
		{
			get
			{
				return this._player_prestige;
			}
			set
			{
				this._player_prestige = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="player_headicon", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_headicon
		{
			get
			{
				return this._player_headicon;
			}
			set
			{
				this._player_headicon = value;
			}
		}

		/// <summary>
		/// Keeps fields with tags this class does not know, so a reader of a newer Leader can
		/// rewrite it without losing them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private string _player_name;

		private int _player_rank;

		private int _player_prestige;

		private int _player_headicon;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
