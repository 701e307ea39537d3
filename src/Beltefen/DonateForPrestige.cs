/*
 * Carries one required int under tag 1, written as a varint even when it is 0. Nothing here checks
 * its range, and a negative value costs ten bytes on the wire.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="DonateForPrestige")]
	[Serializable]
	public class DonateForPrestige : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="use_crystal", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int use_crystal
		{
			get
			{
				return this._use_crystal;
			}
			set
			{
				this._use_crystal = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _use_crystal;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
