/*
 * Names an actor by two required fixed64 guids, so each message holds exactly 18 bytes besides any
 * held-over unknown fields: tag 9 with eight bytes, then tag 17 with eight bytes.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request for another player's actor.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="HyperLinkActorRequest")]
	[Serializable]
	public class HyperLinkActorRequest : global::ProtoBuf.IExtensible
	{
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

		/// <summary>
		/// Being ulong, values above long.MaxValue fit unchanged; zero is still written because the
		/// field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="actor_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get
			{
				return this._actor_guid;
			}
			set
			{
				this._actor_guid = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private ulong _actor_guid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
