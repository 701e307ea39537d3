/*
 * Sends floor and level as two required varint ints in fields 1 and 2, so every message carries
 * both, even when they are zero.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to enter a tower floor.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GoBabel")]
	[Serializable]
	public class GoBabel : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="floor", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int floor
		{
			get
			{
				return this._floor;
			}
			set
			{
				this._floor = value;
			}
		}

		/// <summary>
		/// Independent of floor; if only floor is set, level keeps its default 0, which is still
		/// sent.
		/// </summary>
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

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _floor;

		private int _level;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
