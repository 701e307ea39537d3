/*
 * Carries four required int fields at numbers 1 to 4 and a repeated list of 64-bit item guids at
 * field 5. The ints are always on the wire, even when 0, while an empty items_guid list adds
 * nothing.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Boss challenge result: boss level, explored scene, drops.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ChallengeBossResult")]
	[Serializable]
	public class ChallengeBossResult : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="challenge_boss_level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int challenge_boss_level
		{
			get
			{
				return this._challenge_boss_level;
			}
			set
			{
				this._challenge_boss_level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="scene_explored", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int scene_explored
		{
			get
			{
				return this._scene_explored;
			}
			set
			{
				this._scene_explored = value;
			}
		}

		/// <summary>
		/// drop_gold and drop_exp are plain varints, so a drop of 1000 takes two bytes after its
		/// one-byte tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="drop_gold", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int drop_gold
		{
			get
			{
				return this._drop_gold;
			}
			set
			{
				this._drop_gold = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="drop_exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int drop_exp
		{
			get
			{
				return this._drop_exp;
			}
			set
			{
				this._drop_exp = value;
			}
		}

		/// <summary>
		/// The list is not packed, so each guid gets its own tag and 8 fixed bytes, and four item
		/// guids take 36 bytes. The list has only a getter and is made at construction, so it is
		/// never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="items_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public global::System.Collections.Generic.List<ulong> items_guid
		{
			get
			{
				return this._items_guid;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _challenge_boss_level;

		private int _scene_explored;

		private int _drop_gold;

		private int _drop_exp;

		private readonly global::System.Collections.Generic.List<ulong> _items_guid = new global::System.Collections.Generic.List<ulong>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
