/*
 * Wraps one required integer, prestige, as the protobuf message PrestigeUp, serialized by
 * protobuf-net through the single attributed property.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"PrestigeUp")]
	public class PrestigeUp : IExtensible
	{
		private int _prestige;
		[ProtoMember(1, IsRequired = true, Name=@"prestige", DataFormat = DataFormat.TwosComplement)]
		public int prestige
		{
			get { return _prestige; }
			set { _prestige = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
