/*
 * Carries one required int, Control, at field 1 as a plain varint.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Pause (0) or resume (1) the battle; other values are passed on.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ControlBattle")]
	[Serializable]
	public class ControlBattle : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the other members here, the wire name is capitalised as Control, and a value of 0
		/// is still written because the member is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Control", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int Control
		{
			get
			{
				return this._Control;
			}
			set
			{
				this._Control = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _Control;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
