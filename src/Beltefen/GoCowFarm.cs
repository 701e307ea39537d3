/*
 * Sends a single required activity id as a varint in field 1.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to enter the cow farm activity.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GoCowFarm")]
	[Serializable]
	public class GoCowFarm : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Because it is required, an id of 0 is still written, costing two bytes: tag 8 and value
		/// 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int activity_id
		{
			get
			{
				return this._activity_id;
			}
			set
			{
				this._activity_id = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _activity_id;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
