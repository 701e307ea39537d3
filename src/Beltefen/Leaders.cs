/*
 * Wraps a list of Leader entries under tag 1. Each entry is written as its own length-prefixed
 * embedded message, one per element.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="Leaders")]
	[Serializable]
	public class Leaders : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, Name="leaders", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Leader> leaders
		{
			get
			{
				return this._leaders;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The list is readonly and created up front, so it is never null. Reading appends through
		/// the getter, so reading into a non-empty instance adds to the entries already there.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Leader> _leaders = new global::System.Collections.Generic.List<Leader>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}
