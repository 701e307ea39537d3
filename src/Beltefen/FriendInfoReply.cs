/*
 * Carries three embedded messages, friends, applys and blacks, under tags 1 to 3. Each is written
 * as a length-prefixed sub-message whose layout is set by its own contract.
 */
using System;

namespace Beltefen
{
	[global::ProtoBuf.ProtoContract(Name="FriendInfoReply")]
	[Serializable]
	public class FriendInfoReply : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="friends", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public FriendInfos friends
		{
			get
			{
				return this._friends;
			}
			set
			{
				this._friends = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="applys", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public ApplyInfos applys
		{
			get
			{
				return this._applys;
			}
			set
			{
				this._applys = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="blacks", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public BlackInfos blacks
		{
			get
			{
				return this._blacks;
			}
			set
			{
				this._blacks = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Reading creates these objects only for tags that are present in the data. An absent tag
		/// leaves its property null, so readers must check before using it.
		/// </summary>
		private FriendInfos _friends;

		private ApplyInfos _applys;

		private BlackInfos _blacks;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
