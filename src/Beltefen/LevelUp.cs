/*
 * Carries a level, exp and two remaining-talent-point counts as the protobuf message LevelUp, and
 * protobuf-net writes all four fields every time.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"LevelUp")]
	public class LevelUp : IExtensible
	{
		private int _level;
		private int _exp;
		private int _battle_talent_left_points;
		private int _product_talent_left_points;
		[ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Being required, both point counts are written even at zero; for example, level 10, exp 0
		/// and zero points still produces four tagged fields.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"battle_talent_left_points", DataFormat = DataFormat.TwosComplement)]
		public int battle_talent_left_points
		{
			get { return _battle_talent_left_points; }
			set { _battle_talent_left_points = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"product_talent_left_points", DataFormat = DataFormat.TwosComplement)]
		public int product_talent_left_points
		{
			get { return _product_talent_left_points; }
			set { _product_talent_left_points = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
