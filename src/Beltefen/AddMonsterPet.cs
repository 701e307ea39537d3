/*
 * Wraps one MonsterPet as a required nested message at field 1, written with a length prefix, and
 * keeps any unknown fields through the IExtensible hook.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Server push: one pet was added.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="AddMonsterPet")]
	[Serializable]
	public class AddMonsterPet : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="pet", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MonsterPet pet
		{
			get
			{
				return this._pet;
			}
			// The setter stores the reference it is given, and no copy is made.
			set
			{
				this._pet = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private MonsterPet _pet;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
