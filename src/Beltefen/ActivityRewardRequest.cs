/*
 * Carries a player guid (tag 1, fixed eight bytes) and an activity key string (tag 2,
 * length-prefixed UTF-8). Both members are marked required, so protobuf-net writes the guid even
 * when it is 0.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="ActivityRewardRequest")]
	[Serializable]
	public class ActivityRewardRequest : global::ProtoBuf.IExtensible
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
		/// The key is passed on as it is, with no check here on its content or length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="activity_key", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public string activity_key
		{
			get
			{
				return this._activity_key;
			}
			set
			{
				this._activity_key = value;
			}
		}

		/// <summary>
		/// Gives protobuf-net the slot for fields with unknown tags; when createIfMissing is false
		/// and nothing is stored yet, the result is null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private string _activity_key;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
