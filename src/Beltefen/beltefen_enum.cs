/*
 * Declares the protobuf-net enumerations shared across Beltefen's data contracts: combat results,
 * data loading, drawing, equipment slots and types, fight ratings and their costs, formations,
 * GUID kinds, item sources, currencies and operations, login, markets, medics, monsters, movement,
 * newbie guides and player limits. There are no methods and no shared state; each enum stands
 * alone. Every member except EQUIPMENT_SIZE carries a ProtoEnum attribute whose Name and Value
 * match the C# member exactly. Protobuf carries the number, so changing a Value or reusing one
 * breaks exchange with peers built on the old numbers. Several enums end in a sentinel member:
 * some sentinels equal the count of the members before them, and others sit at a far higher
 * number.
 */
namespace Beltefen
{
	/*********************伤害类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"DamageParamInfo")]
	public enum DamageParamInfo
	{
		
		/// <summary>
		/// DODGE is 0, so a zero-initialized DamageParamInfo field reads as DODGE, not as "no
		/// special result". The members run 0 to 9 with no gaps.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"DODGE", Value=0)]
		DODGE = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CRIT", Value=1)]
		CRIT = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"BLOCK", Value=2)]
		BLOCK = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FINALLYKILL", Value=3)]
		FINALLYKILL = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"LOST", Value=4)]
		LOST = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"AOE", Value=5)]
		AOE = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DOUBLE", Value=6)]
		DOUBLE = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Thorn", Value=7)]
		Thorn = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Shield", Value=8)]
		Shield = 8,
		
		/// <summary>
		/// NoAction is the highest value at 9. This enum has no MAX or count member, so code that
		/// loops over it cannot take a bound from here.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NoAction", Value=9)]
		NoAction = 9
	}
	
	/*********************联网数据类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"DataLoadEnum")]
	public enum DataLoadEnum
	{
		
		/// <summary>
		/// BAG is 0, so an unset DataLoadEnum value reads as BAG.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"BAG", Value=0)]
		BAG = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ACTOR", Value=1)]
		ACTOR = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MONSTERPET", Value=2)]
		MONSTERPET = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER", Value=3)]
		PLAYER = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SCENE", Value=4)]
		SCENE = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FORMATION", Value=5)]
		FORMATION = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAIL", Value=6)]
		MAIL = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SERVERTIME", Value=7)]
		SERVERTIME = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"OFFLINEHOOKDATA", Value=8)]
		OFFLINEHOOKDATA = 8,
		
		/// <summary>
		/// MAX is 9, which equals the number of load kinds BAG through OFFLINEHOOKDATA (0 to 8). It
		/// can therefore serve as an exclusive upper bound or an array size for them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MAX", Value=9)]
		MAX = 9
	}
	
	/*********************抽奖类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"DrawType")]
	public enum DrawType
	{
		
		/// <summary>
		/// Crystal is 0, so a default DrawType reads as Crystal.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Crystal", Value=0)]
		Crystal = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Gold", Value=1)]
		Gold = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Friend", Value=2)]
		Friend = 2,
		
		/// <summary>
		/// e_drawtype_max is 3, which counts the three draw kinds Crystal, Gold and Friend (0 to
		/// 2).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"e_drawtype_max", Value=3)]
		e_drawtype_max = 3
	}
	
	/*********************装备槽位*********************/
	[global::ProtoBuf.ProtoContract(Name=@"EquipmentSlot")]
	public enum EquipmentSlot
	{
		
		/// <summary>
		/// EQUIPMENT_INVALID sits at -1, leaving 0 free for the head slot. The C# default of this
		/// enum is therefore EQUIPMENT_HEAD, not the invalid value, so "no slot" has to be set
		/// explicitly.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_INVALID", Value=-1)]
		EQUIPMENT_INVALID = -1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_HEAD", Value=0)]
		EQUIPMENT_HEAD = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_AMULET", Value=1)]
		EQUIPMENT_AMULET = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_BODY", Value=2)]
		EQUIPMENT_BODY = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_ARM", Value=3)]
		EQUIPMENT_ARM = 3,
		
		/// <summary>
		/// The left and right rings take two slots (4 and 5), but EquipmentType has a single
		/// EQUIPMENT_TYPE_RING (4) for both.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_LEFT_RING", Value=4)]
		EQUIPMENT_LEFT_RING = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_RIGHT_RING", Value=5)]
		EQUIPMENT_RIGHT_RING = 5,
		
		/// <summary>
		/// From the right ring onward, slot numbers no longer match the EquipmentType numbers of
		/// the same names. For example, main weapon is slot 6 but type 5, and leg is slot 9 but
		/// type 8. The numbers line up only for head through left ring (0 to 4).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_MAIN_WEAPON", Value=6)]
		EQUIPMENT_MAIN_WEAPON = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_ASSIST_WEAPON", Value=7)]
		EQUIPMENT_ASSIST_WEAPON = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_BELT", Value=8)]
		EQUIPMENT_BELT = 8,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_LEG", Value=9)]
		EQUIPMENT_LEG = 9,
		
		/// <summary>
		/// EQUIPMENT_MAX is 10, the count of real slots 0 to 9. EQUIPMENT_SIZE below shares this
		/// number but has no ProtoEnum attribute.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_MAX", Value=10)]
		EQUIPMENT_MAX = 10,
		/// <summary>
		/// Other name of EQUIPMENT_MAX (slot count).
		/// </summary>
		EQUIPMENT_SIZE = EQUIPMENT_MAX
	}
	
	/*********************装备类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"EquipmentType")]
	public enum EquipmentType
	{
		
		/// <summary>
		/// As in EquipmentSlot, the invalid type is -1, so the C# default of this enum is
		/// EQUIPMENT_TYPE_HEAD.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_INVALID", Value=-1)]
		EQUIPMENT_TYPE_INVALID = -1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_HEAD", Value=0)]
		EQUIPMENT_TYPE_HEAD = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_AMULET", Value=1)]
		EQUIPMENT_TYPE_AMULET = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_BODY", Value=2)]
		EQUIPMENT_TYPE_BODY = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_ARM", Value=3)]
		EQUIPMENT_TYPE_ARM = 3,
		
		/// <summary>
		/// One ring type covers both ring slots (EQUIPMENT_LEFT_RING 4 and EQUIPMENT_RIGHT_RING 5).
		/// This shared type is what shifts every later type number one below its slot number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_RING", Value=4)]
		EQUIPMENT_TYPE_RING = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_MAIN_WEAPON", Value=5)]
		EQUIPMENT_TYPE_MAIN_WEAPON = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_ASSIST_WEAPON", Value=6)]
		EQUIPMENT_TYPE_ASSIST_WEAPON = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_BELT", Value=7)]
		EQUIPMENT_TYPE_BELT = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_LEG", Value=8)]
		EQUIPMENT_TYPE_LEG = 8,
		
		/// <summary>
		/// EQUIPMENT_TYPE_MAX is 9, the count of types 0 to 8. That is one fewer than EQUIPMENT_MAX
		/// (10) because the two ring slots share a type.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT_TYPE_MAX", Value=9)]
		EQUIPMENT_TYPE_MAX = 9
	}
	
	/*********************战力评级*********************/
	[global::ProtoBuf.ProtoContract(Name=@"FightRatings")]
	public enum FightRatings
	{
		
		/// <summary>
		/// Ratings rise in number from E_FR_D (0) to E_FR_S (4), so numeric comparison follows the
		/// order D &lt; C &lt; B &lt; A &lt; S.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_D", Value=0)]
		E_FR_D = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_C", Value=1)]
		E_FR_C = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_B", Value=2)]
		E_FR_B = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_A", Value=3)]
		E_FR_A = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_S", Value=4)]
		E_FR_S = 4,
		
		/// <summary>
		/// E_FR_MAX is 5, the count of the five grades.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_MAX", Value=5)]
		E_FR_MAX = 5
	}
	
	/*********************战力评级花费*********************/
	[global::ProtoBuf.ProtoContract(Name=@"FightRatingsGoldValue")]
	public enum FightRatingsGoldValue
	{
		
		/// <summary>
		/// These members pair by name with FightRatings, but their values are 0, 5, 10, 20 and 30,
		/// not 0 to 4. A rating's number therefore cannot be cast to get its cost: E_FR_B is 2
		/// while E_FR_B_GV is 10, and 2 names no member here.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_D_GV", Value=0)]
		E_FR_D_GV = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_C_GV", Value=5)]
		E_FR_C_GV = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_B_GV", Value=10)]
		E_FR_B_GV = 10,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_A_GV", Value=20)]
		E_FR_A_GV = 20,
		
		/// <summary>
		/// E_FR_S_GV (30) is the highest value, and this enum has no MAX or count member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_FR_S_GV", Value=30)]
		E_FR_S_GV = 30
	}
	
	/*********************阵型类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"FormationType")]
	public enum FormationType
	{
		
		/// <summary>
		/// PVP_FIGHT_FORMA is 0, so an unset FormationType reads as the PVP formation.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PVP_FIGHT_FORMA", Value=0)]
		PVP_FIGHT_FORMA = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"COMMON_FORMA", Value=1)]
		COMMON_FORMA = 1,
		
		/// <summary>
		/// FORMATION_MAX is 2, the count of the two formation kinds.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"FORMATION_MAX", Value=2)]
		FORMATION_MAX = 2
	}
	
	/*********************GUIDTYPE:64位GUID凑的东西*********************/
	[global::ProtoBuf.ProtoContract(Name=@"GUIDType")]
	public enum GUIDType
	{
		
		/// <summary>
		/// The serial kinds run 0 to 5, and PLAYER_ACTOR_SERIAL is the zero default.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_ACTOR_SERIAL", Value=0)]
		PLAYER_ACTOR_SERIAL = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MONSTER_ACTOR_SERIAL", Value=1)]
		MONSTER_ACTOR_SERIAL = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ITEM_SERIAL", Value=2)]
		ITEM_SERIAL = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SERIAL", Value=3)]
		PLAYER_SERIAL = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SOUL_SERIAL", Value=4)]
		SOUL_SERIAL = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAIL_SERIAL", Value=5)]
		MAIL_SERIAL = 5,
		
		/// <summary>
		/// MAX_TYPE_SERIAL is 64 and does not count the six kinds above it (0 to 5). The values 6
		/// through 63 name no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MAX_TYPE_SERIAL", Value=64)]
		MAX_TYPE_SERIAL = 64
	}
	
	/*********************物品增加类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"ItemAddType")]
	public enum ItemAddType
	{
		
		/// <summary>
		/// LOADADD is 0, so an unset ItemAddType reads as LOADADD, not as NONE.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"LOADADD", Value=0)]
		LOADADD = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DROPADD", Value=1)]
		DROPADD = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SMITHINGADD", Value=2)]
		SMITHINGADD = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GATHERADD", Value=3)]
		GATHERADD = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PHARMACYADD", Value=4)]
		PHARMACYADD = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"QUESTINGADD", Value=5)]
		QUESTINGADD = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SLOTEMPTY", Value=6)]
		SLOTEMPTY = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAILADD", Value=7)]
		MAILADD = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"STOREBUY", Value=8)]
		STOREBUY = 8,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PLAYERREWARD", Value=9)]
		PLAYERREWARD = 9,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ACTORGENERATE", Value=10)]
		ACTORGENERATE = 10,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MARKETBUY", Value=11)]
		MARKETBUY = 11,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MARKETGAMBEL", Value=12)]
		MARKETGAMBEL = 12,

		[global::ProtoBuf.ProtoEnum(Name=@"COMPOSEED", Value=13)]
		COMPOSEED = 13,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEREWARD", Value=14)]
		ACHIEVEREWARD = 14,
		
		[global::ProtoBuf.ProtoEnum(Name=@"CDKREWARD", Value=15)]
		CDKREWARD = 15,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MISSIONADD", Value=16)]
		MISSIONADD = 16,
		
		[global::ProtoBuf.ProtoEnum(Name=@"OPENBOX", Value=17)]
		OPENBOX = 17,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DRAW", Value=18)]
		DRAW = 18,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SELL", Value=19)]
		SELL = 19,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FDDROPADD", Value=20)]
		FDDROPADD = 20,
		
		[global::ProtoBuf.ProtoEnum(Name=@"PVPREWARD", Value=21)]
		PVPREWARD = 21,
		
		[global::ProtoBuf.ProtoEnum(Name=@"EXCHANGE", Value=22)]
		EXCHANGE = 22,
		
		/// <summary>
		/// GMADD jumps to 99; the values 23 through 98 name no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GMADD", Value=99)]
		GMADD = 99,
		
		/// <summary>
		/// DUMMYADD sits at 199, leaving 100 through 198 unnamed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"DUMMYADD", Value=199)]
		DUMMYADD = 199,
		/// <summary>
		/// NONE is 200, the highest value. Because it is not 0, a field that was never assigned
		/// still reads as LOADADD rather than NONE.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=200)]
		NONE = 200
	}
	
	/*********************物品货币类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"ItemCurrency")]
	public enum ItemCurrency
	{
		
		/// <summary>
		/// ItemCurrency has no member at 0, so default(ItemCurrency) is a value that names nothing
		/// here. The six members run from 444 to 999 in steps of 111.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ItemCurrency_FriendValue", Value=444)]
		ItemCurrency_FriendValue = 444,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ItemCurrency_Honor", Value=555)]
		ItemCurrency_Honor = 555,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ItemCurrency_Coins", Value=666)]
		ItemCurrency_Coins = 666,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ItemCurrency_Diadoms", Value=777)]
		ItemCurrency_Diadoms = 777,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ItemCurrency_BabelToken", Value=888)]
		ItemCurrency_BabelToken = 888,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ItemCurrency_Prestige", Value=999)]
		ItemCurrency_Prestige = 999
	}
	
	/*********************物品操作类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"ItemOpType")]
	public enum ItemOpType
	{
		
		/// <summary>
		/// Default is 0, so it is also the value of an unset ItemOpType.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Default", Value=0)]
		Default = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Sell", Value=1)]
		Sell = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Smelt", Value=2)]
		Smelt = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Hole", Value=3)]
		Hole = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Embed", Value=4)]
		Embed = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Detach", Value=5)]
		Detach = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Enhance", Value=6)]
		Enhance = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"SoulLevel", Value=7)]
		SoulLevel = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GradeUp", Value=8)]
		GradeUp = 8,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Compose", Value=9)]
		Compose = 9,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Equip", Value=10)]
		Equip = 10,
		
		[global::ProtoBuf.ProtoEnum(Name=@"UnEquip", Value=11)]
		UnEquip = 11,
		
		[global::ProtoBuf.ProtoEnum(Name=@"ExtendBank", Value=12)]
		ExtendBank = 12,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Identify", Value=13)]
		Identify = 13,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Draw", Value=14)]
		Draw = 14,
		
		[global::ProtoBuf.ProtoEnum(Name=@"DelayNotify", Value=15)]
		DelayNotify = 15,
		
		[global::ProtoBuf.ProtoEnum(Name=@"Exchange", Value=16)]
		Exchange = 16,
		
		[global::ProtoBuf.ProtoEnum(Name=@"OpenBox", Value=17)]
		OpenBox = 17,
		
		/// <summary>
		/// OprationMax is 199 and does not count the operations. The values 18 through 198 name no
		/// member, and it shares the number 199 with LogicOpType.OpMax.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"OprationMax", Value=199)]
		OprationMax = 199
	}
	
	/******************逻辑操作类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"LogicOpType")]
	public enum LogicOpType
	{

		/// <summary>
		/// CommonOp is 0, so an unset LogicOpType reads as CommonOp.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CommonOp", Value=0)]
		CommonOp = 0,

		[global::ProtoBuf.ProtoEnum(Name=@"ItemOp", Value=1)]
		ItemOp = 1,

		[global::ProtoBuf.ProtoEnum(Name=@"GlyphOp", Value=2)]
		GlyphOp = 2,

		[global::ProtoBuf.ProtoEnum(Name=@"StoreOp", Value=3)]
		StoreOp = 3,

		/// <summary>
		/// OpMax is 199, a cap and not a count of the four operation groups (0 to 3).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"OpMax", Value=199)]
		OpMax = 199
	}
	
	/******************登陆类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"LoginType")]
	public enum LoginType
	{
		
		/// <summary>
		/// Login kinds come in fast/account pairs: 0 and 1 are internal, 2 and 3 are U9, and 4 and
		/// 5 are Google. Even numbers are the fast variants and odd numbers the account variants.
		/// E_INTERNAL_FAST is the zero default.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_INTERNAL_FAST", Value=0)]
		E_INTERNAL_FAST = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_INTERNAL_ACCONT", Value=1)]
		E_INTERNAL_ACCONT = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_U9_FAST", Value=2)]
		E_U9_FAST = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_U9_ACCOUNT", Value=3)]
		E_U9_ACCOUNT = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_GOOGLE_FAST", Value=4)]
		E_GOOGLE_FAST = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_GOOGLE_ACCOUNT", Value=5)]
		E_GOOGLE_ACCOUNT = 5,
		
		/// <summary>
		/// E_INVALID sits at the end at 6 rather than at -1, so its number also equals the count of
		/// the six real login kinds.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_INVALID", Value=6)]
		E_INVALID = 6
	}
	
	/*********************市场类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"MarketType")]
	public enum MarketType
	{
		
		/// <summary>
		/// e_market_invalid is -1, so the C# default of MarketType is e_crystal_item_market, not
		/// the invalid value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"e_market_invalid", Value=-1)]
		e_market_invalid = -1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_crystal_item_market", Value=0)]
		e_crystal_item_market = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_crystal_equip_market", Value=1)]
		e_crystal_equip_market = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_equip_market", Value=2)]
		e_equip_market = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_gambel_equip_market", Value=3)]
		e_gambel_equip_market = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_potion_market", Value=4)]
		e_potion_market = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_material_market", Value=5)]
		e_material_market = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_arena_static_market", Value=6)]
		e_arena_static_market = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_arena_random_market", Value=7)]
		e_arena_random_market = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"e_babel_static_market", Value=8)]
		e_babel_static_market = 8,
		
		/// <summary>
		/// e_market_max is 9, the count of the real markets 0 to 8.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"e_market_max", Value=9)]
		e_market_max = 9
	}
	
	/*********************Medic选项*********************/
	[global::ProtoBuf.ProtoContract(Name=@"MedicOptionEnum")]
	public enum MedicOptionEnum
	{
		
		/// <summary>
		/// HPMEDIC is 0, so an unset MedicOptionEnum reads as HPMEDIC.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"HPMEDIC", Value=0)]
		HPMEDIC = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"COMBATMEDIC", Value=1)]
		COMBATMEDIC = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"TACTICSMEDIC", Value=2)]
		TACTICSMEDIC = 2,
		
		/// <summary>
		/// MAXMEDICTYPE is 3, the count of the three medic options.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MAXMEDICTYPE", Value=3)]
		MAXMEDICTYPE = 3
	}
	
	/*********************怪物种类*********************/
	[global::ProtoBuf.ProtoContract(Name=@"MonsterClass")]
	public enum MonsterClass
	{
		
		/// <summary>
		/// MonsterClass and MonsterKind both use the E_MT_ prefix but are separate types. The same
		/// number means different things in each: 0 is E_MT_COMMON here and E_MT_UNDEAD in
		/// MonsterKind.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_MT_COMMON", Value=0)]
		E_MT_COMMON = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_MT_ELITE", Value=1)]
		E_MT_ELITE = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_MT_BOSS", Value=2)]
		E_MT_BOSS = 2
	}
	
	/*********************怪物属性*********************/
	[global::ProtoBuf.ProtoContract(Name=@"MonsterKind")]
	public enum MonsterKind
	{
		
		/// <summary>
		/// E_MT_UNDEAD is 0 and is the default of MonsterKind. Neither monster enum has a MAX or
		/// count member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"E_MT_UNDEAD", Value=0)]
		E_MT_UNDEAD = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_MT_DEMON", Value=1)]
		E_MT_DEMON = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"E_MT_BEAST", Value=2)]
		E_MT_BEAST = 2
	}
	
	/*********************移动类型*********************/
	[global::ProtoBuf.ProtoContract(Name=@"MoveType")]
	public enum MoveType
	{
		
		/// <summary>
		/// MoveType starts at 1, so default(MoveType) is 0, which names no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=1)]
		NORMAL = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"FLASH", Value=2)]
		FLASH = 2
	}
	
	/*********************新手指引内容*********************/
	[global::ProtoBuf.ProtoContract(Name=@"NewbieGuideContent")]
	public enum NewbieGuideContent
	{
		
		/// <summary>
		/// The guide steps run 0 to 40 with no gaps, and GUIDE_FIRST_ACTOR is the zero default.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_ACTOR", Value=0)]
		GUIDE_FIRST_ACTOR = 0,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_START_ON_HOOK", Value=1)]
		GUIDE_START_ON_HOOK = 1,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_GOLD", Value=2)]
		GUIDE_GOLD = 2,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_EQUIPMENT", Value=3)]
		GUIDE_FIRST_EQUIPMENT = 3,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_BOSS", Value=4)]
		GUIDE_FIRST_BOSS = 4,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_GAMBLE", Value=5)]
		GUIDE_GAMBLE = 5,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_MATE", Value=6)]
		GUIDE_FIRST_MATE = 6,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_MATE_END", Value=7)]
		GUIDE_FIRST_MATE_END = 7,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_MEDIC", Value=8)]
		GUIDE_FIRST_MEDIC = 8,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_MEDIC_USE", Value=9)]
		GUIDE_FIRST_MEDIC_USE = 9,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_COWFARM", Value=10)]
		GUIDE_FIRST_COWFARM = 10,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_SCENE_INVADE", Value=11)]
		GUIDE_SCENE_INVADE = 11,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_SECOND_MATE", Value=12)]
		GUIDE_SECOND_MATE = 12,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_SECOND_MATE_END", Value=13)]
		GUIDE_SECOND_MATE_END = 13,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_THIRD_MATE", Value=14)]
		GUIDE_THIRD_MATE = 14,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_THIRD_MATE_END", Value=15)]
		GUIDE_THIRD_MATE_END = 15,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_SKILL", Value=16)]
		GUIDE_FIRST_SKILL = 16,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_ALTAR", Value=17)]
		GUIDE_ALTAR = 17,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_DEATH", Value=18)]
		GUIDE_DEATH = 18,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_BUY_EQUIPMENT", Value=19)]
		GUIDE_BUY_EQUIPMENT = 19,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_START_ON_HOOK2", Value=20)]
		GUIDE_START_ON_HOOK2 = 20,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_LEGEND_GEM_EMBED", Value=21)]
		GUIDE_LEGEND_GEM_EMBED = 21,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_BOX", Value=22)]
		GUIDE_FIRST_BOX = 22,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_LEGEND_GEM_LEVEL", Value=23)]
		GUIDE_LEGEND_GEM_LEVEL = 23,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_COLOSSEUM", Value=24)]
		GUIDE_COLOSSEUM = 24,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_EXPLORED_PROGRESS", Value=25)]
		GUIDE_EXPLORED_PROGRESS = 25,

		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_HOLE_ON_EQUIPMENT", Value=26)]
		GUIDE_HOLE_ON_EQUIPMENT = 26,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_RMB", Value=27)]
		GUIDE_RMB = 27,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIND_ANDARIEL", Value=28)]
		GUIDE_FIND_ANDARIEL = 28,

		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_CHANGE_EQUIPMENT", Value=29)]
		GUIDE_CHANGE_EQUIPMENT = 29,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_ENHANCE", Value=30)]
		GUIDE_ENHANCE = 30,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_LEGEND_GEM", Value=31)]
		GUIDE_FIRST_LEGEND_GEM = 31,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_FIRST_LEGEND_GEM2", Value=32)]
		GUIDE_FIRST_LEGEND_GEM2 = 32,

		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_LEGEND_GEM_EXCHANGE", Value=33)]
		GUIDE_LEGEND_GEM_EXCHANGE = 33,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_SECOND_SKILL", Value=34)]
		GUIDE_SECOND_SKILL = 34,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_SMELT", Value=35)]
		GUIDE_SMELT = 35,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_RAINBOW", Value=36)]
		GUIDE_RAINBOW = 36,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_ARENA", Value=37)]
		GUIDE_ARENA = 37,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_GEM", Value=38)]
		GUIDE_GEM = 38,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_MATE_SKILL", Value=39)]
		GUIDE_MATE_SKILL = 39,
		
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_BUY_LEGEND_GEM", Value=40)]
		GUIDE_BUY_LEGEND_GEM = 40,
		
		/// <summary>
		/// GUIDE_MAX is 63 and does not count the guides. There are 41 guides (0 to 40), and the
		/// values 41 through 62 name no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GUIDE_MAX", Value=63)]
		GUIDE_MAX = 63
	}
	
	/*********************通知参数数量*********************/
	[global::ProtoBuf.ProtoContract(Name=@"NotifyParamCount")]
	public enum NotifyParamCount
	{
		
		/// <summary>
		/// NotifyParamCount holds a single constant, 5, and has no zero member, so its default
		/// value names nothing.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NOTIFYPARAM_MAX", Value=5)]
		NOTIFYPARAM_MAX = 5
	}
	
	/*********************玩家常量*********************/
	[global::ProtoBuf.ProtoContract(Name=@"PlayerConst")]
	public enum PlayerConst
	{
		
		/// <summary>
		/// PlayerConst holds two unrelated caps, 15 and 80, as enum values rather than choices. It
		/// has no zero member, so default(PlayerConst) names nothing.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MAX_VIP_LEVEL", Value=15)]
		MAX_VIP_LEVEL = 15,
		
		[global::ProtoBuf.ProtoEnum(Name=@"MAX_GUIDER_LEVEL", Value=80)]
		MAX_GUIDER_LEVEL = 80
	}
}
