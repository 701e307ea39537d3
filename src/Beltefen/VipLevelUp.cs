/*
 * Carries a vip_level and a vip_exp as the protobuf message VipLevelUp, with both fields required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"VipLevelUp")]
	public class VipLevelUp : IExtensible
	{
		private int _vip_level;
		private int _vip_exp;
		[ProtoMember(1, IsRequired = true, Name=@"vip_level", DataFormat = DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		/// <summary>
		/// vip_exp is tag 2 here but tag 1 in VipExpUp, so the two messages cannot be read as each
		/// other.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"vip_exp", DataFormat = DataFormat.TwosComplement)]
		public int vip_exp
		{
			get { return _vip_exp; }
			set { _vip_exp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
