/*
 * Carries a player guid (fixed eight bytes, tag 1) and a day number (varint, tag 2). Both are
 * required, so each is written even when it is 0.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="WeekSignRequest")]
	[Serializable]
	public class WeekSignRequest : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="player_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong player_guid
		{
			get
			{
				return this._player_guid;
			}
			set
			{
				this._player_guid = value;
			}
		}

		/// <summary>
		/// No range is enforced here. A day of 3 takes one byte, while a negative value would take
		/// ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="day", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int day
		{
			get
			{
				return this._day;
			}
			set
			{
				this._day = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private int _day;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
