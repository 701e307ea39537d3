// Own missing class, written from its callers: shared enums, date and bit helpers, and the platform SDK bridge calls.
using System;

/// <summary>
/// Global static class; the files that import it use `using static CommonDefine;`. The CCJ_* and
/// PELTEREN_* calls go to the platform SDK, which answers through the JCC_* methods of JCCMethod.
/// </summary>
public static class CommonDefine
{
	/// <summary>
	/// Shortcuts offered by tips and help lists; UiManager.OnUIGoTo opens the screen for each.
	/// </summary>
	public enum ChoiceType
	{
		eDefault = 0,
		eArena,
		eArenaStore,
		eBabel,
		eBableStore,
		eBank,
		eBuySecretEquip,
		eBuySecretItem,
		eCastle,
		eChargeGold,
		eCowFarm,
		eDrawStore,
		eEnhanceMaterialGet,
		eEquipGet,
		eExpGet,
		eFarmHook,
		eGambelStore,
		eGather,
		eGemGet,
		eGlyphGemGet,
		eGoldGet,
		eHoradricCompose,
		eHoradricEmbed,
		eHoradricEnahce,
		eHoradricLGEnahce,
		eIronsmithStore,
		eLegentMaterialGet,
		eMapFight,
		ePharmacyMaterialGet,
		ePotionMakeStore,
		ePotionStore,
		ePrestigeGet,
		eRainbowFarm,
		eReward,
		eSkill,
		eSkillBookGet,
		eSlave,
		eSmithingMaterialGet,
		eTaskPanel,
		eWihteStore,
	}

	/// <summary>
	/// Entries of the function lists. Horadric indexes m_Panel and m_Consume by the value and only
	/// for 0 to 3, so its four panels come first; eInvalidType (-1) is outside that range.
	/// </summary>
	public enum eFunctionType
	{
		eInvalidType = -1,
		eEquipEnhance = 0,
		eGemEmbed,
		eGemCompose,
		eGlyphGemEnhance,
		eGlyphGemEmbed,
		eEquipExchange,
		eEquipSlot,
		eHead,
		eAmulet,
		eBody,
		eArm,
		eRing,
		eMainWeapon,
		eAssitWeapon,
		eBelt,
		eLeg,
		eChapter1,
		eChapter2,
		eChapter3,
		eChapter4,
		eWeekSign,
		eMonthSign,
		eOpenServer,
		ePowerRace,
		ePvpWinner,
		ePvpRank,
		eRushScene,
		eGiftFriend,
	}

	/// <summary>
	/// Gem colours. The value is the gem item's first attribute id (attri_0_id), in the order of
	/// EquipmentManager.GetCommonGem: 0 blue, 1 red, 2 purple, 3 green, 4 yellow.
	/// </summary>
	public enum GemType
	{
		eGTBlue = 0,
		eGTRed = 1,
		eGTPurpel = 2,
		eGTGreen = 3,
		eGTYellow = 4,
		eGTOther = 5,
	}

	/// <summary>
	/// Which drop-down raised a click; the stores share one handler signature for the class and
	/// the step drop-downs.
	/// </summary>
	public enum eDropDownType
	{
		e_Profession = 0,
		e_Step = 1,
	}

	/// <summary>
	/// Index into StoreItemData.m_NewPrice and m_CashFlag: rmb, twd, hkd, sgd, myr.
	/// </summary>
	public enum eCashType
	{
		eCTCnd = 0,
		eCTTwd = 1,
		eCTHkd = 2,
		eCTSgd = 3,
		eCTMyd = 4,
	}

	/// <summary>
	/// Dates are ints written yyyyMMdd (20160301). True when today lies in [begin, end].
	/// </summary>
	public static bool check_date(int begin, int end)
	{
		DateTime now = DateTime.Now;
		int today = now.Year * 10000 + now.Month * 100 + now.Day;
		return begin <= today && today <= end;
	}

	/// <summary>
	/// Number of days in the current month (the month sign-in calendar shows one cell a day).
	/// </summary>
	public static int CalcDays()
	{
		DateTime now = DateTime.Now;
		return DateTime.DaysInMonth(now.Year, now.Month);
	}

	/// <summary>
	/// True when bit `index` (0 to 31) of flag is set; any other index is false.
	/// </summary>
	public static bool bit_32_check(int flag, int index)
	{
		if (index < 0 || index > 31)
		{
			return false;
		}
		return (flag & (1 << index)) != 0;
	}

	/// <summary>
	/// Ten actor levels make a step: 1-10 is step 1, 61 and above is step 7. A level below 1
	/// gives 0, which the callers treat as no step.
	/// </summary>
	public static int get_step_by_level(int level)
	{
		if (level < 1)
		{
			return 0;
		}
		return Math.Min((level - 1) / 10 + 1, 7);
	}

	public static void CCJ_GetChannelID() { PlatformSdk.CCJ_GetChannelID(); }
	public static void CCJ_UpdatePlayer(string packageName, string apkName, string versionName, string versionCode, string forcedUpdate, string patchSize)
	{
		PlatformSdk.CCJ_UpdatePlayer(packageName, apkName, versionName, versionCode, forcedUpdate, patchSize);
	}
	public static void CCJ_StartGame() { PlatformSdk.CCJ_StartGame(); }
	public static void CCJ_ChangeAccount() { PlatformSdk.CCJ_ChangeAccount(); }
	public static void CCJ_QuitGame(string callback) { PlatformSdk.CCJ_QuitGame(callback); }
	public static void CCJ_CreateRole() { PlatformSdk.CCJ_CreateRole(); }
	public static void CCJ_EnterGame() { PlatformSdk.CCJ_EnterGame(); }
	public static void CCJ_LevelUp() { PlatformSdk.CCJ_LevelUp(); }
	public static void CCJ_PayVarifyResult(string result) { PlatformSdk.CCJ_PayVarifyResult(result); }
	public static void PELTEREN_Logout() { PlatformSdk.PELTEREN_Logout(); }

	/// <summary>
	/// The SDK's payment result. Nothing is credited here: goods arrive from the server after it
	/// has verified the order (PayInfo), so the result is only logged.
	/// </summary>
	public static void JCC_PaySucceed()
	{
		UnityEngine.Debug.Log("JCC_PaySucceed");
	}

	public static void JCC_PayFailed()
	{
		UnityEngine.Debug.Log("JCC_PayFailed");
	}
}
