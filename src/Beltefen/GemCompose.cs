/*
 * Sends two required ints, index and count, as varints in fields 1 and 2.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to compose gems of one config id.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GemCompose")]
	[Serializable]
	public class GemCompose : global::ProtoBuf.IExtensible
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
		/// Sent as given, with no range check here: zero goes out as a single value byte, and a
		/// negative count as ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _index;

		private int _count;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
