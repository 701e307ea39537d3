/*
 * Lists the equipment guids in a sell request as the protobuf message SellRequest, which
 * protobuf-net appends to the readonly list while reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"SellRequest")]
	public class SellRequest : IExtensible
	{
		private readonly List<ulong> _guid = new List<ulong>();
		/// <summary>
		/// Not packed, so each guid is written with its own tag: nine bytes per entry, and nothing
		/// at all for an empty list.
		/// </summary>
		[ProtoMember(1, Name=@"guid", DataFormat = DataFormat.FixedSize)]
		public List<ulong> guid
		{
			get { return _guid; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
