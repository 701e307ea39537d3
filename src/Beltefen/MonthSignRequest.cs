/*
 * Carries a player guid (fixed eight bytes, tag 1), a day number (varint, tag 2) and a resign bool
 * (tag 3). All three are marked required.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="MonthSignRequest")]
	[Serializable]
	public class MonthSignRequest : global::ProtoBuf.IExtensible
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
		/// Nothing here limits the day to a calendar range. Any int is written as it is, and a
		/// negative one costs ten bytes.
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

		/// <summary>
		/// The bool is encoded as a varint 0 or 1, and IsRequired makes false get written too, so
		/// the reader never has to assume a default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="resign", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool resign
		{
			get
			{
				return this._resign;
			}
			set
			{
				this._resign = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private int _day;

		private bool _resign;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
