/*
 * Groups every GatheringCellData into one message, so a whole set of cells is written or read in
 * one pass.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// All gathering cells.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GatheringContainer")]
	[Serializable]
	public class GatheringContainer : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// List order is kept across a write and a read; each cell also carries its own index
		/// field, which need not match its position here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="gatherings", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GatheringCellData> gatherings
		{
			get
			{
				return this._gatherings;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly global::System.Collections.Generic.List<GatheringCellData> _gatherings = new global::System.Collections.Generic.List<GatheringCellData>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
