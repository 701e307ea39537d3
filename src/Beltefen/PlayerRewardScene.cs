/*
 * Carries one required int, scene_reward_index, as a varint under tag 1; Player holds a field of
 * that name under tag 24.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerRewardScene")]
	public  class PlayerRewardScene : global::ProtoBuf.IExtensible
	{
		private int _scene_reward_index;
		private global::ProtoBuf.IExtension extensionObject;


		/// <summary>
		/// An index of 200 needs two varint bytes because it is above 127, plus the one-byte key 8,
		/// three bytes in all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"scene_reward_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int scene_reward_index
		{
			get { return _scene_reward_index; }
			set { _scene_reward_index = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
