/*
 * Carries four required ints under tags 1 to 4, with the same names and types as Player's tags 44
 * to 47; since the tag numbers differ, bytes for one message do not decode into the other's
 * fields.
 */
namespace Beltefen
{
    using System;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdatePlayerTalentData")]
	public  class UpdatePlayerTalentData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// All four start at 0 and, being required, are written even then, costing two bytes each.
		/// </summary>
		private int _addpharmacypetup;
		private int _addsmithingpetup;
		private int _addquestingpetup;
		private int _addgatheringpetup;
		private global::ProtoBuf.IExtension extensionObject;


		/// <summary>
		/// Key (1&lt;&lt;3) = 8; values up to 127 fit in one byte, 128 to 16383 in two, and
		/// negatives take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"addpharmacypetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addpharmacypetup
		{
			get { return _addpharmacypetup; }
			set { _addpharmacypetup = value; }
		}
        

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"addsmithingpetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addsmithingpetup
		{
			get { return _addsmithingpetup; }
			set { _addsmithingpetup = value; }
		}
        

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"addquestingpetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addquestingpetup
		{
			get { return _addquestingpetup; }
			set { _addquestingpetup = value; }
		}
        

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"addgatheringpetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addgatheringpetup
		{
			get { return _addgatheringpetup; }
			set { _addgatheringpetup = value; }
		}
        
		/// <summary>
		/// Returns the stored extension and creates it only when asked, so unknown tags read into
		/// this object are written back out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
