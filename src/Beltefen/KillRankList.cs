/*
 * Carries one ranking row as a protobuf-net message of three required fields: a kill count, a
 * player name and a player guid. The field numbers fix the wire layout, and GetExtensionObject
 * parks any unknown fields read from the stream in extensionObject.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// One row of the kill ranking of an invaded scene.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="KillRankList")]
	[Serializable]
	public class KillRankList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// TwosComplement is a plain varint, so a count of 12 takes one byte but a negative count
		/// would take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="kill_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int kill_count
		{
			get
			{
				return this._kill_count;
			}
			set
			{
				this._kill_count = value;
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

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="player_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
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

		private int _kill_count;

		private string _player_name;

		private ulong _player_guid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
