/*
 * Carries an opponent guid and two counters, pvpchallengetimes and wintimes, as the protobuf
 * message HoursPvpBattleResult, with every field required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"HoursPvpBattleResult")]
	public class HoursPvpBattleResult : IExtensible
	{
		private ulong _opponentguid;
		private int _pvpchallengetimes;
		private int _wintimes;
		/// <summary>
		/// The opponent guid is fixed64, always eight bytes, while the two counters after it are
		/// varints, so counts under 128 take one byte each.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"opponentguid", DataFormat = DataFormat.FixedSize)]
		public ulong opponentguid
		{
			get { return _opponentguid; }
			set { _opponentguid = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"pvpchallengetimes", DataFormat = DataFormat.TwosComplement)]
		public int pvpchallengetimes
		{
			get { return _pvpchallengetimes; }
			set { _pvpchallengetimes = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"wintimes", DataFormat = DataFormat.TwosComplement)]
		public int wintimes
		{
			get { return _wintimes; }
			set { _wintimes = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
