/*
 * Wraps one integer, achieve, as the protobuf message AchieveValueUp, which protobuf-net reads and
 * writes through the attributed property.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"AchieveValueUp")]
	public class AchieveValueUp : IExtensible
	{
		private int _achieve;
		[ProtoMember(1, IsRequired = true, Name=@"achieve", DataFormat = DataFormat.TwosComplement)]
		public int achieve
		{
			get { return _achieve; }
			set { _achieve = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// protobuf-net keeps fields with tags this class does not declare in this object, so they
		/// survive a decode and re-encode; it is created only when requested.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
