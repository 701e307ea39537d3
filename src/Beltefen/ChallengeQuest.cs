/*
 * Holds a required quest id at field 1 and a required reward_index at field 2, both as varints.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Challenge done (reward_index -1) or reward taken (chosen index).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ChallengeQuest")]
	[Serializable]
	public class ChallengeQuest : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// The -1 case is sent as it is: in this two's-complement varint form it takes 10 bytes,
		/// while an index from 0 to 127 takes one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="reward_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_index
		{
			get
			{
				return this._reward_index;
			}
			set
			{
				this._reward_index = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _id;

		private int _reward_index;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
