// Own missing constants and enums, written from their callers (values worked out from the code that reads them).
namespace Game
{
	public static class Define
	{
		/// <summary>
		/// Equipment slots of an actor (EquipmentSlot 0 to 9).
		/// </summary>
		public const int EQUIPMENT_MAX_COUNT = (int)Beltefen.EquipmentSlot.EQUIPMENT_MAX;
		/// <summary>
		/// Equipment builds (sets) an actor can keep.
		/// </summary>
		public const int EQUIPMENT_BUILDEQUIP_MAX_COUNT = 4;
	}

	/// <summary>
	/// BagExtendData.bag_type: 0 is the item bag (ExtendBagTips), 1 the soul bank (SoulBank).
	/// </summary>
	public static class BagExtendType
	{
		public const int ITEM_BAG = 0;
	}

	/// <summary>
	/// BagExtendData.sub_type inside the item bag, as ExtendBagTips sends it.
	/// </summary>
	public static class BagSubType
	{
		public const int ITEM_BAG = 0;
		public const int EQUIP_BAG = 1;
		public const int GLYPH_BAG = 2;
	}

	/// <summary>
	/// Bits of a hit's damage flag (ActorAction: 1 dodged, 2 crit, 8 deadly).
	/// </summary>
	public enum BattleFlag
	{
		atkDodged = 1,
		atkCrit = 2,
		atkBlocked = 4,
		atkEndLife = 8,
	}

	/// <summary>
	/// ItemData.itemClass of potions: 1 is the life potion (ItemManager, ActorMedicInfo).
	/// </summary>
	public enum EQUIPMENT_CLASS
	{
		_EQUIP_POTION = 1,
	}

	/// <summary>
	/// Player gender as sent in CreatePlayer: 1 boy, 0 girl.
	/// </summary>
	public static class GENDER
	{
		public const int MALE = 1;
	}

	public static class PlayerData
	{
		/// <summary>
		/// Values of PlayerManager.mainThreadStep (a SceneTriggerStep). MainTask is the first step
		/// of the main line, where a new player starts.
		/// </summary>
		public static class MainThreadStep
		{
			public const long MainTask = (long)SceneTriggerStep.START;
		}
	}

	/// <summary>
	/// t_skill class: 1 is an active skill (0 passive, 2 normal attack).
	/// </summary>
	public enum SPELL_TYPE
	{
		SPELL_TYPE_ACTIVE = 1,
	}

	/// <summary>
	/// t_soul_set build_id of the first and second build.
	/// </summary>
	public static class SkillListSetGroup
	{
		public const int BUILD_ONE = 0;
		public const int BUILD_ONETWO = 1;
	}

	// VIP privileges: t_vip_ability ids read through VipDataManager.GetAbilityValue. The code reads
	// ability 1 as the coin purchase bonus, 6 as the cow farm and 7 as the rainbow farm extra runs.
	public enum VipPrivilegeType
	{
		BUY_COIN_TIMES = 1,
		REFRESH_STORE_TIMES = 2,
	}

	public enum VIPPrivilegeIndex
	{
		RANDOM_STORE_EQUIP_REFRESH_COUNT = 3,
		GAMBLE_STORE_REFRESH_COUNT = 4,
	}

	public enum PrivilegeType
	{
		eExtra_Cow_Farm = 6,
		eExtra_Rain_Bow = 7,
	}
}
