/*
 * Returns a required Player plus a list of HyperLinkActorReply entries. Each entry nests that
 * actor's own glyphs and items one level deeper, so a single reply describes the whole player.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Another player and each of its actors (actor, glyphs, items).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="HyperLinkPlayerReply")]
	[Serializable]
	public class HyperLinkPlayerReply : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="player", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public Player player
		{
			get
			{
				return this._player;
			}
			set
			{
				this._player = value;
			}
		}

		/// <summary>
		/// Keeps wire order on read, and is empty rather than null when no actors arrive.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="actors", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HyperLinkActorReply> actors
		{
			get
			{
				return this._actors;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private Player _player;

		private readonly global::System.Collections.Generic.List<HyperLinkActorReply> _actors = new global::System.Collections.Generic.List<HyperLinkActorReply>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
