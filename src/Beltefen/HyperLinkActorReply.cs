/*
 * Returns one actor together with its glyphs, its equipment and the owning player_guid. actor and
 * player_guid are required single fields. glyphs and items are lists that start empty and fill by
 * appending on read. HyperLinkPlayerReply nests one of these per actor.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Another player's actor with its glyphs and equipment.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="HyperLinkActorReply")]
	[Serializable]
	public class HyperLinkActorReply : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Default format writes the Actor as a nested, length-prefixed message inside field 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="actor", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public Actor actor
		{
			get
			{
				return this._actor;
			}
			set
			{
				this._actor = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, Name="glyphs", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Glyph> glyphs
		{
			get
			{
				return this._glyphs;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name="items", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipItem> items
		{
			get
			{
				return this._items;
			}
		}

		/// <summary>
		/// A fixed64 field like the player_guid in HyperLinkActorRequest, so a value moves between
		/// the two without conversion and keeps the full ulong range.
		/// </summary>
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

		private Actor _actor;

		private readonly global::System.Collections.Generic.List<Glyph> _glyphs = new global::System.Collections.Generic.List<Glyph>();

		private readonly global::System.Collections.Generic.List<EquipItem> _items = new global::System.Collections.Generic.List<EquipItem>();

		private ulong _player_guid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
