/*
 * Carries one required player_guid as a fixed 64-bit value at field 1.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to fight another player.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ChallengePlayerSolo")]
	[Serializable]
	public class ChallengePlayerSolo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The guid always takes 9 bytes on the wire, a one-byte tag and 8 value bytes, and it is
		/// written even when zero because it is required.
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

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
