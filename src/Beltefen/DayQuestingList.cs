/*
 * Pairs a repeated list of quest ids at field 1 with a required refreshlefttime at field 2.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Quests on offer today and the time left until the next refresh.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="DayQuestingList")]
	[Serializable]
	public class DayQuestingList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is not packed, so each id is written with its own one-byte tag: ids 3, 7 and 12
		/// take 6 bytes, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="questings", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> questings
		{
			get
			{
				return this._questings;
			}
		}

		/// <summary>
		/// The value is written as fixed 8 bytes rather than a varint, so small and large values
		/// cost the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="refreshlefttime", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong refreshlefttime
		{
			get
			{
				return this._refreshlefttime;
			}
			set
			{
				this._refreshlefttime = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly global::System.Collections.Generic.List<int> _questings = new global::System.Collections.Generic.List<int>();

		private ulong _refreshlefttime;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
