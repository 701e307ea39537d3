/*
 * Carries one required int, level_reward_index, as a varint under tag 1, the same name that Player
 * uses under tag 23.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerRewardLevel")]
	public  class PlayerRewardLevel : global::ProtoBuf.IExtensible
	{
		private int _level_reward_index;
		private global::ProtoBuf.IExtension extensionObject;


		/// <summary>
		/// Because the field is required, index 0 is still sent, as two bytes: key 8 and value 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level_reward_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level_reward_index
		{
			get { return _level_reward_index; }
			set { _level_reward_index = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
