/*
 * Lists the guids in a smelt request as the protobuf message SmeltRequest, using the same unpacked
 * fixed64 repeated field as SellRequest.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"SmeltRequest")]
	public class SmeltRequest : IExtensible
	{
		/// <summary>
		/// The list is readonly and never null, and protobuf-net adds decoded guids to it because
		/// the property has no setter.
		/// </summary>
		private readonly List<ulong> _guid = new List<ulong>();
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
