/*
 * Holds three required int fields, babel_tokens, babel_floor and week_challenge_times, as plain
 * varints at field numbers 1 to 3, and writes each one even when it is 0.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Tower fight result: tokens earned, floor reached, challenges used this week.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="BabelResult")]
	[Serializable]
	public class BabelResult : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// TwosComplement is the plain varint form: 300 takes two bytes, while any negative value
		/// takes ten because it is sign-extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="babel_tokens", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int babel_tokens
		{
			get
			{
				return this._babel_tokens;
			}
			set
			{
				this._babel_tokens = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="babel_floor", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int babel_floor
		{
			get
			{
				return this._babel_floor;
			}
			set
			{
				this._babel_floor = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="week_challenge_times", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int week_challenge_times
		{
			get
			{
				return this._week_challenge_times;
			}
			set
			{
				this._week_challenge_times = value;
			}
		}

		/// <summary>
		/// This gives protobuf-net the store for undeclared fields. The store is created in
		/// extensionObject only when createIfMissing is true and none exists yet.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _babel_tokens;

		private int _babel_floor;

		private int _week_challenge_times;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
