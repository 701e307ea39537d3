/*
 * Asks for a level-up by sending a required index plus a list of ulong guids.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to level up a glyph, consuming the listed parts.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GlyphLevelUp")]
	[Serializable]
	public class GlyphLevelUp : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		/// <summary>
		/// Each guid is written as a separate fixed64 record of nine bytes (tag 17 plus eight value
		/// bytes), because the list is not packed. Five guids take 45 bytes, and an empty list
		/// writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public global::System.Collections.Generic.List<ulong> guid
		{
			get
			{
				return this._guid;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _index;

		private readonly global::System.Collections.Generic.List<ulong> _guid = new global::System.Collections.Generic.List<ulong>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
