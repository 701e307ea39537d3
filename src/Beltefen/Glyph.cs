/*
 * Holds one glyph's state as six required varint ints: uindex, level, the current and next exp,
 * and the current and next skill values. Each is written even when zero, so a reader always gets
 * all six numbers.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// One glyph of the player, keyed by uindex.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="Glyph")]
	[Serializable]
	public class Glyph : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uindex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int uindex
		{
			get
			{
				return this._uindex;
			}
			set
			{
				this._uindex = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		/// <summary>
		/// No ratio is sent, only the two raw numbers; a reader that wants progress works it out
		/// itself, for example exp 40 with next_exp 100 gives 40 percent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get
			{
				return this._exp;
			}
			set
			{
				this._exp = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="next_exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int next_exp
		{
			get
			{
				return this._next_exp;
			}
			set
			{
				this._next_exp = value;
			}
		}

		/// <summary>
		/// Fields 5 and 6 mirror the exp pair in 3 and 4. Renaming a property leaves the wire
		/// unchanged, but renumbering breaks agreement with peers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="skill_value", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_value
		{
			get
			{
				return this._skill_value;
			}
			set
			{
				this._skill_value = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="next_skill_value", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int next_skill_value
		{
			get
			{
				return this._next_skill_value;
			}
			set
			{
				this._next_skill_value = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _uindex;

		private int _level;

		private int _exp;

		private int _next_exp;

		private int _skill_value;

		private int _next_skill_value;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
