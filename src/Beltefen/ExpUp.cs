/*
 * Carries an integer exp amount and an integer param as the protobuf message ExpUp, with both
 * fields required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ExpUp")]
	public class ExpUp : IExtensible
	{
		private int _exp;
		private int _param;
		[ProtoMember(1, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// The param is a plain varint, so a negative value costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"param", DataFormat = DataFormat.TwosComplement)]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
