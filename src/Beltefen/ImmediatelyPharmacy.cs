/*
 * Sends a recipe and a repeat count as two required varint ints.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to brew a recipe at once, times times.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ImmediatelyPharmacy")]
	[Serializable]
	public class ImmediatelyPharmacy : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="recipe", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int recipe
		{
			get
			{
				return this._recipe;
			}
			set
			{
				this._recipe = value;
			}
		}

		/// <summary>
		/// Sent as set, with no bound here. For example, times 10 encodes as tag 16 and value 10,
		/// two bytes, while a negative count takes ten value bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="times", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
			get
			{
				return this._times;
			}
			set
			{
				this._times = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _recipe;

		private int _times;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
