/*
 * Bundles Glyph entries under field 1. The list is never null, starts empty and grows by appending
 * as records are read, keeping their wire order.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// All glyphs of the player.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GlyphSet")]
	[Serializable]
	public class GlyphSet : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="glyphs", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Glyph> glyphs
		{
			get
			{
				return this._glyphs;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly global::System.Collections.Generic.List<Glyph> _glyphs = new global::System.Collections.Generic.List<Glyph>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
