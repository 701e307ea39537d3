/*
 * Sends one required recipe int in field 1; unlike ImmediatelyPharmacy, it has no times field.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to forge a recipe at once.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ImmediatelySimithing")]
	[Serializable]
	public class ImmediatelySimithing : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A small recipe id fits in one value byte; a negative one is sign-extended and costs ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="recipe", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int recipe
		{
			get
			{
				return this._recipe;
			}
			set
			{
				this._recipe = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _recipe;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
