/*
 * Pairs a PropertyType with an integer value as the protobuf message PropertyChange, the entry
 * type held in the changes lists of the actor, equip and unequip messages.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"PropertyChange")]
	public class PropertyChange : IExtensible
	{
		private Beltefen.PropertyType _type;
		private int _value;
		[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public Beltefen.PropertyType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Inside the setter, value is the setter's implicit parameter, not this property, so the
		/// assignment stores the incoming number in _value.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
