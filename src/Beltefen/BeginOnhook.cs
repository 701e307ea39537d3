/*
 * Pairs a required cell index at field 1 with a required State value at field 2, both written as
 * varints.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to start the job of one onhook cell.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="BeginOnhook")]
	[Serializable]
	public class BeginOnhook : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		/// <summary>
		/// The State enum goes on the wire as its underlying integer, and the class does no range
		/// check on it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public State state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _index;

		private State _state;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
