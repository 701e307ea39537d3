/*
 * Shared game types: enums for challenges, scene trigger steps, skill states and UI screens, small
 * structs for drop and reward data, a manager lifecycle interface and callback delegates. Three of
 * the enums end with a MAX_ member whose value equals the count of the members before it.
 */
using System.Collections.Generic;

namespace Game
{
	public enum Challenges
	{
		KILL_COW_KING = 0,
		KILL_ANDARIEL_IN_TIME = 1,
		HELL_GATE_LEVEL3 = 2,
		BLACK_SHOPPING = 3,
		ARENA_WIN = 4,
		LEVEL_5_GEM = 5,
		FORGE_UNIQE = 6,
		ENHANCE_EQUIPMENT_12 = 7,
		MONSTER_PET_QUEST = 8,
		KILL_TED_BARE = 9,
		/// <summary>
		/// Equals the count of the challenges above (0 to 9), so a loop over challenges stops
		/// before reaching it.
		/// </summary>
		MAX_CHALLENGE = 10,
	}

	public struct DropIds
	{
		/// <summary>
		/// The field holds a list reference, so copying the struct still shares one list, and a
		/// default DropIds holds null.
		/// </summary>
		public List<int> m_ids;
	}

	public struct DropInfo
	{
		public string type;
		public Beltefen.Quality quality;
		public int count;
		public int cfgindex;
		public int ud;
	}

	/// <summary>
	/// Lifecycle contract with Init, Reset and PostInit, visible only inside this assembly because
	/// it is internal.
	/// </summary>
	internal interface IManager
	{
		void Init();
		void Reset();
		void PostInit();
	}

	public delegate void LACallBack();

	/// <summary>
	/// Callback for an asynchronous load, given a success flag, the load parameters and the loaded
	/// Unity object.
	/// </summary>
	public delegate void LoadResourcesAsyncCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset);

	/// <summary>
	/// Like the other structs here, it has only the default constructor, so unset fields are null
	/// for the string and 0 for the ints.
	/// </summary>
	public struct RewardItem
	{
		public string m_type;
		public int m_value;
		public int m_count;
	}

	public enum SceneTriggerStep
	{
		START = 0,
		EQUIPMENT1 = 1,
		EQUIPMENT2 = 2,
		NEW_SKILL = 3,
		ENHANCE = 4,
		SECOND_SKILL = 5,
		RMB = 6,
		SMELT = 7,
		GAMBLE = 8,
		LEGENDARY_GEM = 9,
		NEW_HERO = 10,
		COLOSSEUM = 11,
		LEGENDARY_GEM_LEVEL = 12,
		COW_FARM = 13,
		BUY_LEGEND_GEN = 14,
		NEW_HERO2 = 15,
		RAINBOW = 16,
		NEW_HERO3 = 17,
		COMMON = 18,
		/// <summary>
		/// Equals the count of the steps above (0 to 18).
		/// </summary>
		MAX_STEP = 19,
	}

	public enum SkillState
	{
		CASTING = 0,
		DELAY = 1,
	}

	public enum UI_NAME
	{
		CHOOSE_FOLLOWER = 0,
		TEAM_INFO = 1,
		HYPER_ACTOR_INFO = 2,
		SCENE_INFO = 3,
		BANK = 4,
		ARENA = 5,
		MONSTER_PET_INFO = 6,
		FIGHT_VALUE_RANK_LIST = 7,
		DIALOGUE = 8,
		CHARGE_STORE = 9,
		SELL_STORE = 10,
		BABEL_INFO = 11,
		PLAYER_INFO = 12,
		ACTOR_SELECTOR = 13,
		ITEM_SELECTOR = 14,
		FORMATION_SELECTOR = 15,
		EQUIPMENT_SELECTOR = 16,
		MONSTERPET_SELECTOR = 17,
		SMITHINGRECIPE_SELECTOR = 18,
		PHARMACYRECIPE_SELECTOR = 19,
		QUEST_SELECTOR = 20,
		EQUIPMENT_TIPS = 21,
		ITEM_TIPS = 22,
		FD_REWARD = 23,
		ITEM_MAKER = 24,
		CRYSTAL_STORE = 25,
		GOLD_STORE = 26,
		SOUL_TIPS = 27,
		OPTION = 28,
		MAP_PANEL = 29,
		MONSTER_TIPS = 30,
		SKILL_TIPS = 31,
		EQUIP_SIMPLE_TIPS = 32,
		NOTIFY_PANEL_ACTOR = 33,
		NOTIFY_PANEL_ITEM = 34,
		NOTIFY_PANEL_SKILL = 35,
		NOTIFY_PANEL_MODULE = 36,
		COW_FARM_INFO = 37,
		MAKE_TIPS = 38,
		CAIN_S_BOOK = 39,
		QUEST_NOTIFY = 40,
		SOUL_SELECTOR = 41,
		SOUL_BANK = 42,
		FRIEND_FRAM = 43,
		BATTEL_RESULT = 44,
		INFO_PANEL = 45,
		RAINBOW_FARM_INFO = 46,
		EQUIP_COMMON_TIPS = 47,
		OFFLINE_ONHOOK_INFO = 48,
		HORADRIC_PANEL = 49,
		PALACE = 50,
		SYSTEM_NOTICE = 51,
		REWARD = 52,
		ACHIEVEMENT = 53,
		ACHIEVEMENT_NOTIFY = 54,
		BUILD_LEVELUPUI = 55,
		TALNET_INFO = 56,
		GLYPH_TIPS = 57,
		GUIDER_LVUP_TIPS = 58,
		CDK_EXCHANGE = 59,
		MAIL_UI = 60,
		SOUL_PANEL = 61,
		BOSS_TIPS = 62,
		LOGIN_STORY = 63,
		BUILD_CHARACTER = 64,
		INFO_SIMPLE = 65,
		EQUIPMENT_COMPARE = 66,
		DATA_HISTORY = 67,
		SMITHING_VIEW = 68,
		PHARMACY_VIEW = 69,
		GATHERING_VIEW = 70,
		QUESTING_VIEW = 71,
		CHOOSE_REWARD = 72,
		TOKENREWARD_TIPS = 73,
		BUY_TIPS = 74,
		EXTEND_BAG_TIPS = 75,
		SIGNREWARDTIPS_NORMAL = 76,
		SIGNREWARDTIPS_RESIGN = 77,
		WAITING_PANEL = 78,
		HELP_TIPS = 79,
		HELPINFOLIST = 80,
		SERVERINFO_SELECTOR = 81,
		HANDBOOK_PANEL = 82,
		ARENA_STORE = 83,
		BABEL_STORE = 84,
		DRAW_PANEL = 85,
		CRYSTAL_DRAW_TIPS = 86,
		COMMON_DRAW_TIPS = 87,
		SLOT_TIPS = 88,
		RULE_TIPS = 89,
		/// <summary>
		/// Equals the count of the UI names above (0 to 89).
		/// </summary>
		UI_NAME_MAX = 90,
	}
}
