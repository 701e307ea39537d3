/*
 * Declares the enumerations of a protobuf-net contract in one namespace: version parts, reasons
 * tokens are added, actor and scene states, talent limits and types, a large table of result
 * codes, and skill timing and slot constants. The types hold no logic, and none depends on
 * another. Each type carries a ProtoContractAttribute naming it for the schema. Each member
 * carries a ProtoEnumAttribute whose Name and Value repeat the C# name and initializer, apart from
 * two untagged aliases in Result. Both copies should be kept equal when a member is edited.
 */
using Proto = global::ProtoBuf;
using global::System.Collections.Generic;
#region Designer generated code

namespace Beltefen {

  /// <summary>
  /// Three members with values 0, 1 and 29, so the default of a Version field, value 0, is MAJOR.
  /// Reading the version numbers means casting a member to int, for example (int)Version.PATCH
  /// gives 29. Changing an initializer without changing the attribute's Value would make the number
  /// written by the serializer differ from the one compared in code.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="Version")]
  public enum Version
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="MAJOR", Value=0)]
    MAJOR = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="MINOR", Value=1)]
    MINOR = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="PATCH", Value=29)]
    PATCH = 29
  }

  /// <summary>
  /// No member has value 0, so default(TokenAddType) and any field never assigned hold 0, which
  /// matches no name, and Enum.IsDefined returns false for it. Named values run 1 to 11 without a
  /// gap and then jump to 99. A cast such as (TokenAddType)12 still succeeds and yields an unnamed
  /// value rather than throwing.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="TokenAddType")]
  public enum TokenAddType
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenDropAdd", Value=1)]
    TokenDropAdd = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenQuesting", Value=2)]
    TokenQuesting = 2,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenReward", Value=3)]
    TokenReward = 3,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenSellItem", Value=4)]
    TokenSellItem = 4,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenBuyItem", Value=5)]
    TokenBuyItem = 5,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenCDKReward", Value=6)]
    TokenCDKReward = 6,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenRankCost", Value=7)]
    TokenRankCost = 7,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenArchievementReward", Value=8)]
    TokenArchievementReward = 8,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenDailySigh", Value=9)]
    TokenDailySigh = 9,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="OnHook", Value=10)]
    OnHook = 10,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenPay", Value=11)]
    TokenPay = 11,
    
    /// <summary>
    /// Set to 99, well past the 1 to 11 run, so a range check written as value &gt;= 1 &amp;&amp;
    /// value &lt;= 11 excludes this member while including every other.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="TokenGMReward", Value=99)]
    TokenGMReward = 99
  }

  /// <summary>
  /// REST is -1 and sits below GATHERING, so a zero-initialized State reads as GATHERING, not REST.
  /// Under protobuf varint encoding a negative int32 is written as ten bytes, so REST takes more
  /// space on the wire than any other member here.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="State")]
  public enum State
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="REST", Value=-1)]
    REST = -1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="GATHERING", Value=0)]
    GATHERING = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="SMITHING", Value=1)]
    SMITHING = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="QUESTING", Value=2)]
    QUESTING = 2,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="PHARMACY", Value=3)]
    PHARMACY = 3,
    
    /// <summary>
    /// MAXSTATE is 4, one past PHARMACY: GATHERING through PHARMACY are the four values 0 to 3, so
    /// MAXSTATE equals their count. ONHOOK_CLOSED at 5 lies above MAXSTATE, so a check of value
    /// &lt; MAXSTATE counts it as out of range, and so does a check of value &gt;= 0 for REST.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="MAXSTATE", Value=4)]
    MAXSTATE = 4,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="ONHOOK_CLOSED", Value=5)]
    ONHOOK_CLOSED = 5
  }

  /// <summary>
  /// Five members with contiguous values 0 to 4, so the default value 0 is SAVAGE and any value
  /// above 4 is unnamed.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="SceneState")]
  public enum SceneState
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="SAVAGE", Value=0)]
    SAVAGE = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="INVADE", Value=1)]
    INVADE = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="DECISIVE", Value=2)]
    DECISIVE = 2,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="CAPTURE", Value=3)]
    CAPTURE = 3,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="NATURE", Value=4)]
    NATURE = 4
  }

  /// <summary>
  /// An enum with one member, used to carry a fixed limit as a schema-visible constant;
  /// (int)TalentBattleSize.MAX_BATTLE_TALENTS_COUNT gives 32.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="TalentBattleSize")]
  public enum TalentBattleSize
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="MAX_BATTLE_TALENTS_COUNT", Value=32)]
    MAX_BATTLE_TALENTS_COUNT = 32
  }

  /// <summary>
  /// Same limit of 32 as the battle count, but as a separate type, so the two cannot be compared
  /// without casting each to int first.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="TalentProductSize")]
  public enum TalentProductSize
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="MAX_PRODUCT_TALENTS_COUNT", Value=32)]
    MAX_PRODUCT_TALENTS_COUNT = 32
  }

  /// <summary>
  /// Two members, 0 and 1; the default value 0 is BATTLETALENT, so a field left unset reads as a
  /// battle talent.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="TalentType")]
  public enum TalentType
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="BATTLETALENT", Value=0)]
    BATTLETALENT = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="PRODUCTTALENT", Value=1)]
    PRODUCTTALENT = 1
  }

  /// <summary>
  /// Result codes fall in numeric bands with gaps between them: 11 to 17 for login, 21 and 22 for
  /// player creation and exit, 31 to 33 for names, 50 to 69 for resources and actor checks, 70 to
  /// 89 for the ONHOOK codes, 90 to 99 for equipment, 111 to 120 for souls, and higher bands
  /// beyond. Zero is S_OK, so a zero-initialized Result reads as success.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="Result")]
  public enum Result
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="S_OK", Value=0)]
    S_OK = 0,
    
    /// <summary>
    /// Other names of S_OK used by some callers.
    /// </summary>
    E_OK = S_OK,
    
    /// <summary>
    /// Success and E_OK are both set to S_OK, so all three compare equal and Enum.Parse accepts any
    /// of the three names. For value 0, Enum.ToString and Enum.GetName may return any of the three
    /// names, so log text should not be matched against one of them. Of the three, only S_OK
    /// carries a ProtoEnumAttribute.
    /// </summary>
    Success = S_OK,
    
    /// <summary>
    /// E_ERROR is 1, the only code below the login band, so it is the generic failure value next to
    /// S_OK.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ERROR", Value=1)]
    E_ERROR = 1,
    
    /// <summary>
    /// Login failures take values 11 to 17 with no gap, from a general failure through version,
    /// account, password, player and capacity checks.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LOGIN_FAILED", Value=11)]
    E_LOGIN_FAILED = 11,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LOGIN_VERSION", Value=12)]
    E_LOGIN_VERSION = 12,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LOGIN_NOACCOUNT", Value=13)]
    E_LOGIN_NOACCOUNT = 13,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LOGIN_PASSWORD", Value=14)]
    E_LOGIN_PASSWORD = 14,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LOGIN_NOPLAYER", Value=15)]
    E_LOGIN_NOPLAYER = 15,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LOGIN_NOACROT", Value=16)]
    E_LOGIN_NOACROT = 16,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONLINE_PLAYER_FULL", Value=17)]
    E_ONLINE_PLAYER_FULL = 17,
    
    /// <summary>
    /// Values 18 to 20 are left unnamed, so this band starts at 21; casting 18, 19 or 20 to Result
    /// gives unnamed values.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_CREATE_FAILED", Value=21)]
    E_PLAYER_CREATE_FAILED = 21,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_EXIT", Value=22)]
    E_PLAYER_EXIT = 22,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_USED_NAME", Value=31)]
    E_USED_NAME = 31,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_UNDESIRABLE_LENGTH_NAME", Value=32)]
    E_UNDESIRABLE_LENGTH_NAME = 32,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SENSITIVE_NAME", Value=33)]
    E_SENSITIVE_NAME = 33,
    
    /// <summary>
    /// The band from 50 to 69 is contiguous and mixes currency and item shortages with missing
    /// actor, configuration and runtime data.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_COIN_NOT_ENOUGH", Value=50)]
    E_COIN_NOT_ENOUGH = 50,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTOR_NOT_EXIST", Value=51)]
    E_ACTOR_NOT_EXIST = 51,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ITEM_NOT_ENOUGH", Value=52)]
    E_ITEM_NOT_ENOUGH = 52,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_BAG_FULL", Value=53)]
    E_BAG_FULL = 53,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_CFGDATA_NOT_EXIST", Value=54)]
    E_CFGDATA_NOT_EXIST = 54,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_RUNDATA_NOT_EXIST", Value=55)]
    E_RUNDATA_NOT_EXIST = 55,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PROFESSION_DO_NOT_MATCH", Value=56)]
    E_PROFESSION_DO_NOT_MATCH = 56,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_UNKOWN_RUNNING_ERROR", Value=57)]
    E_UNKOWN_RUNNING_ERROR = 57,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LEVEL_IS_NOT_ENOUGH", Value=58)]
    E_LEVEL_IS_NOT_ENOUGH = 58,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_NO_PLAYER", Value=59)]
    E_NO_PLAYER = 59,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_CRYSTAl_NOT_ENOUGH", Value=60)]
    E_CRYSTAl_NOT_ENOUGH = 60,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LIMIT_COUNT", Value=61)]
    E_LIMIT_COUNT = 61,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_NOT_EXIST", Value=62)]
    E_PLAYER_NOT_EXIST = 62,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_CIN_NOT_EMPTY", Value=63)]
    E_CIN_NOT_EMPTY = 63,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTOR_NO_BATTLE", Value=64)]
    E_ACTOR_NO_BATTLE = 64,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTOR_IS_DEAD", Value=65)]
    E_ACTOR_IS_DEAD = 65,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_BRAVE_NOT_ENOUGH", Value=66)]
    E_BRAVE_NOT_ENOUGH = 66,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_HONOR_NOT_ENOUGH", Value=67)]
    E_HONOR_NOT_ENOUGH = 67,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_POOL_FULL", Value=68)]
    E_POOL_FULL = 68,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_FRIEND_NOT_ENOUGH", Value=69)]
    E_FRIEND_NOT_ENOUGH = 69,
    
    /// <summary>
    /// Every code from 70 to 89 carries the ONHOOK prefix, so a check of value &gt;= 70 &amp;&amp;
    /// value &lt;= 89 picks out that group.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_NOACTOR", Value=70)]
    E_ONHOOK_NOACTOR = 70,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_NOSCENE", Value=71)]
    E_ONHOOK_NOSCENE = 71,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_OTHERACTOR_BUSY", Value=72)]
    E_ONHOOK_OTHERACTOR_BUSY = 72,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_ACTOR_BUSY", Value=73)]
    E_ONHOOK_ACTOR_BUSY = 73,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_NOINVADE", Value=74)]
    E_ONHOOK_NOINVADE = 74,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_NOCAPTURE", Value=75)]
    E_ONHOOK_NOCAPTURE = 75,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_DATAERROR", Value=76)]
    E_ONHOOK_DATAERROR = 76,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_GROUNDFULL", Value=77)]
    E_ONHOOK_GROUNDFULL = 77,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_OTHERDIFSMITH", Value=78)]
    E_ONHOOK_OTHERDIFSMITH = 78,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_OTHERDIFPHARMACY", Value=79)]
    E_ONHOOK_OTHERDIFPHARMACY = 79,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_NOMATERIAL", Value=80)]
    E_ONHOOK_NOMATERIAL = 80,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_CANNOTFIXCURHOOK", Value=81)]
    E_ONHOOK_CANNOTFIXCURHOOK = 81,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_OVERLISTSIZE", Value=82)]
    E_ONHOOK_OVERLISTSIZE = 82,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_OVETINDEXSIZE", Value=83)]
    E_ONHOOK_OVETINDEXSIZE = 83,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_IDEMPTY", Value=84)]
    E_ONHOOK_IDEMPTY = 84,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_PETEMPTY", Value=85)]
    E_ONHOOK_PETEMPTY = 85,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_DOING", Value=86)]
    E_ONHOOK_DOING = 86,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_QUESTNOTINGINDAYLIST", Value=87)]
    E_ONHOOK_QUESTNOTINGINDAYLIST = 87,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_NODECISIVE", Value=88)]
    E_ONHOOK_NODECISIVE = 88,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ONHOOK_SAME_SCENE", Value=89)]
    E_ONHOOK_SAME_SCENE = 89,
    
    /// <summary>
    /// Values 90 to 99 are equipment and item errors; the band ends at 99, and the next named value
    /// is 111.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ITEM_NOT_EXIST", Value=90)]
    E_ITEM_NOT_EXIST = 90,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_EQUIP_CLASS_ERROR", Value=91)]
    E_EQUIP_CLASS_ERROR = 91,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_INVALID_ITEM_TYPE", Value=92)]
    E_INVALID_ITEM_TYPE = 92,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_EQUIP_ENHANCE_MAX_LEVEL", Value=93)]
    E_EQUIP_ENHANCE_MAX_LEVEL = 93,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_EQUIP_ENHANCE_FAILED", Value=94)]
    E_EQUIP_ENHANCE_FAILED = 94,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_EQUIP_IS_ON_BODY", Value=95)]
    E_EQUIP_IS_ON_BODY = 95,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_MORE_SLOT", Value=96)]
    E_MORE_SLOT = 96,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_EMBED_ERROR", Value=97)]
    E_EMBED_ERROR = 97,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_LEGEND_ATTR_REPEAT", Value=98)]
    E_LEGEND_ATTR_REPEAT = 98,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_EQUIP_NEED_IDENTIFY", Value=99)]
    E_EQUIP_NEED_IDENTIFY = 99,
    
    /// <summary>
    /// Soul errors take 111 to 120 with no gap; values 100 to 110 are unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_BAG_FULL", Value=111)]
    E_SOUL_BAG_FULL = 111,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PART_COUNT_NOT_ENOUGH", Value=112)]
    E_PART_COUNT_NOT_ENOUGH = 112,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_DO_NOT_EXIST", Value=113)]
    E_SOUL_DO_NOT_EXIST = 113,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_LEVEL_MORE", Value=114)]
    E_SOUL_LEVEL_MORE = 114,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_STEP_MORE", Value=115)]
    E_SOUL_STEP_MORE = 115,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_COUNT_NOT_ENOUGH", Value=116)]
    E_SOUL_COUNT_NOT_ENOUGH = 116,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_DO_NOT_MATCH", Value=117)]
    E_SOUL_DO_NOT_MATCH = 117,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_IS_NOT_ON_BODY", Value=118)]
    E_SOUL_IS_NOT_ON_BODY = 118,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_IS_ON_BODY", Value=119)]
    E_SOUL_IS_ON_BODY = 119,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SOUL_SET_IS_ACTIVING", Value=120)]
    E_SOUL_SET_IS_ACTIVING = 120,
    
    /// <summary>
    /// The band from 131 to 142 mixes PvP, altar, activity and mail codes; this is the only member
    /// in the band whose name starts with R_ instead of E_.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_BATTLE_SAMEID", Value=131)]
    E_BATTLE_SAMEID = 131,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PVP_PLAYER_NOTEXIST", Value=132)]
    E_PVP_PLAYER_NOTEXIST = 132,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PVP_PLAYER_RANK_CHANGE", Value=133)]
    E_PVP_PLAYER_RANK_CHANGE = 133,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PVP_PLAYER_INBATTLE", Value=134)]
    E_PVP_PLAYER_INBATTLE = 134,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ALTAR_BATTLEMODE_ERROR", Value=135)]
    E_ALTAR_BATTLEMODE_ERROR = 135,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ALTAR_NO_UESED", Value=136)]
    E_ALTAR_NO_UESED = 136,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTIVITY_RUNNING", Value=137)]
    E_ACTIVITY_RUNNING = 137,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PVP_PLAYER_NO_OPPONENT", Value=138)]
    E_PVP_PLAYER_NO_OPPONENT = 138,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PVP_PLAYER_NO_CHALLENGETIMES", Value=139)]
    E_PVP_PLAYER_NO_CHALLENGETIMES = 139,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="R_PVP_FIGHT_SELF", Value=140)]
    R_PVP_FIGHT_SELF = 140,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_MAIL_NOT_EXIST", Value=141)]
    E_MAIL_NOT_EXIST = 141,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_RESIGN_MORE", Value=142)]
    E_RESIGN_MORE = 142,
    
    /// <summary>
    /// VIP codes 151 and 152 follow a gap from 143 to 150.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_VIP_LEVEL_NOT_ENOUGH", Value=151)]
    E_VIP_LEVEL_NOT_ENOUGH = 151,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_VIP_DAY_REWARD_DONE", Value=152)]
    E_VIP_DAY_REWARD_DONE = 152,
    
    /// <summary>
    /// The buff codes 160 to 162 and reward codes 170 to 171 each sit in their own ten-value range,
    /// with the rest of each range unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_MEDIC_BUFF_NOHP", Value=160)]
    E_MEDIC_BUFF_NOHP = 160,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_MEDIC_BUFF_NEEDCOMBAT", Value=161)]
    E_MEDIC_BUFF_NEEDCOMBAT = 161,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_MEDIC_BUFF_NEEDTACTICS", Value=162)]
    E_MEDIC_BUFF_NEEDTACTICS = 162,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_REWARD_LEVELDOWN", Value=170)]
    E_PLAYER_REWARD_LEVELDOWN = 170,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_REWARD_SCENEDOWN", Value=171)]
    E_PLAYER_REWARD_SCENEDOWN = 171,
    
    /// <summary>
    /// Talent codes take 180 to 183, friend codes 190 to 199, and challenge codes 200 to 203, each
    /// group starting on a multiple of ten.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_TALENT_PIONTSERROE", Value=180)]
    E_PLAYER_TALENT_PIONTSERROE = 180,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_TALENT_POINTSNOTENOUGH", Value=181)]
    E_PLAYER_TALENT_POINTSNOTENOUGH = 181,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_TALENT_FULLLEVEL", Value=182)]
    E_PLAYER_TALENT_FULLLEVEL = 182,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_TALENT_HAVESAMEGROUP", Value=183)]
    E_PLAYER_TALENT_HAVESAMEGROUP = 183,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SELF_FRIEND_FULL", Value=190)]
    E_SELF_FRIEND_FULL = 190,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SELF_REQUEST_FULL", Value=191)]
    E_SELF_REQUEST_FULL = 191,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_FRIEND_FULL", Value=192)]
    E_PLAYER_FRIEND_FULL = 192,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_APPLY_FULL", Value=193)]
    E_PLAYER_APPLY_FULL = 193,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_NOTONLINE", Value=194)]
    E_PLAYER_NOTONLINE = 194,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_FRIEND_NOTEXIST", Value=195)]
    E_FRIEND_NOTEXIST = 195,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ADD_SELF_FRIEND", Value=196)]
    E_ADD_SELF_FRIEND = 196,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_IS_FRIEND", Value=197)]
    E_PLAYER_IS_FRIEND = 197,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PLAYER_HAVE_GIFT", Value=198)]
    E_PLAYER_HAVE_GIFT = 198,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_FRIEND_GIFT_MAX", Value=199)]
    E_FRIEND_GIFT_MAX = 199,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_NO_CHALLENGE_FLOOR", Value=200)]
    E_NO_CHALLENGE_FLOOR = 200,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_NO_CHALLENGE_TIMES", Value=201)]
    E_NO_CHALLENGE_TIMES = 201,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_NO_CHALLENGE_LEVEL", Value=202)]
    E_NO_CHALLENGE_LEVEL = 202,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_NO_CHALLENGE_BABELBOSS", Value=203)]
    E_NO_CHALLENGE_BABELBOSS = 203,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACHIEVEMENT_VALUE_DOWN", Value=210)]
    E_ACHIEVEMENT_VALUE_DOWN = 210,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_BUILD_MAX_LEVEL", Value=220)]
    E_BUILD_MAX_LEVEL = 220,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_HAVE_THIS_RECIPE", Value=221)]
    E_HAVE_THIS_RECIPE = 221,
    
    /// <summary>
    /// Codes for invalid or already-used codes take 230 to 232; 240 to 246 are skill codes.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_INVALID_CDKCODE", Value=230)]
    E_INVALID_CDKCODE = 230,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_HAVE_REWARDTHISCODE", Value=231)]
    E_HAVE_REWARDTHISCODE = 231,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_CDKCODE_BEUSED", Value=232)]
    E_CDKCODE_BEUSED = 232,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SKILL_NO_EXIST", Value=240)]
    E_SKILL_NO_EXIST = 240,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SKILL_NO_LEARN", Value=241)]
    E_SKILL_NO_LEARN = 241,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SKILL_HAS_LEARN", Value=242)]
    E_SKILL_HAS_LEARN = 242,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SKILL_FULL", Value=243)]
    E_SKILL_FULL = 243,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SKILL_NO_SETSAMESKILL", Value=244)]
    E_SKILL_NO_SETSAMESKILL = 244,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SKILL_MUST_ACTIVE", Value=245)]
    E_SKILL_MUST_ACTIVE = 245,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SKILL_MUST_PASSIVE", Value=246)]
    E_SKILL_MUST_PASSIVE = 246,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PAY_VERIFY_FAILED", Value=250)]
    E_PAY_VERIFY_FAILED = 250,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PAY_ITEM_NOT_EXIST", Value=251)]
    E_PAY_ITEM_NOT_EXIST = 251,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PAY_ITEM_TYPE_FAILED", Value=252)]
    E_PAY_ITEM_TYPE_FAILED = 252,
    
    /// <summary>
    /// E_PAY_OK is 253, not 0, so a test written as result == Result.S_OK is false for it, and a
    /// caller that treats any nonzero Result as failure will treat this value as a failure too.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PAY_OK", Value=253)]
    E_PAY_OK = 253,
    
    /// <summary>
    /// From 261 upward the values continue without a gap to 270, the highest value in Result. The
    /// names ending 265 to 270 follow the general E_ACTIVITY_RUNNING at 137 but have their own
    /// values, so comparing against 137 alone does not match them.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_HOURS_FIGHT_WIN", Value=261)]
    E_HOURS_FIGHT_WIN = 261,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_PVP_NO_ACTOR", Value=262)]
    E_PVP_NO_ACTOR = 262,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_SCENE_NO_EXPLORED", Value=263)]
    E_SCENE_NO_EXPLORED = 263,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_FIGHT_VALUE_NOT_ENOUGH", Value=264)]
    E_FIGHT_VALUE_NOT_ENOUGH = 264,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTIVITY_RUNNING_BABEL", Value=265)]
    E_ACTIVITY_RUNNING_BABEL = 265,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTIVITY_RUNNING_CAOBOSS", Value=266)]
    E_ACTIVITY_RUNNING_CAOBOSS = 266,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTIVITY_RUNNING_COWFARM", Value=267)]
    E_ACTIVITY_RUNNING_COWFARM = 267,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTIVITY_RUNNING_RAINFARM", Value=268)]
    E_ACTIVITY_RUNNING_RAINFARM = 268,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTIVITY_RUNNING_SOLO", Value=269)]
    E_ACTIVITY_RUNNING_SOLO = 269,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="E_ACTIVITY_RUNNING_PVP", Value=270)]
    E_ACTIVITY_RUNNING_PVP = 270
  }

  /// <summary>
  /// A one-member constant; (int)RewardConst.MAX_BABEL_REWARD_COUNT gives 5.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="RewardConst")]
  public enum RewardConst
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="MAX_BABEL_REWARD_COUNT", Value=5)]
    MAX_BABEL_REWARD_COUNT = 5
  }

  /// <summary>
  /// Values fall as the position rises: ONE_SKILL_CD is 8, TWO_SKILL_CD 7 and THREE_SKILL_CD 6, so
  /// sorting by value gives the reverse of the listed order. No member is 0, so
  /// default(SkillCDTime) is an unnamed value.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="SkillCDTime")]
  public enum SkillCDTime
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="ONE_SKILL_CD", Value=8)]
    ONE_SKILL_CD = 8,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="TWO_SKILL_CD", Value=7)]
    TWO_SKILL_CD = 7,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="THREE_SKILL_CD", Value=6)]
    THREE_SKILL_CD = 6
  }

  /// <summary>
  /// SKILL_SLOT_INVALID at -1 is a marker outside the valid range, which holds the four slots 0 to
  /// 3. Because 0 is SKILL_SLOT_1, a zero-initialized SkillSlot names the first slot, not the
  /// invalid marker. As with State, the -1 member is written as ten varint bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name="SkillSlot")]
  public enum SkillSlot
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="SKILL_SLOT_INVALID", Value=-1)]
    SKILL_SLOT_INVALID = -1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="SKILL_SLOT_1", Value=0)]
    SKILL_SLOT_1 = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="SKILL_SLOT_2", Value=1)]
    SKILL_SLOT_2 = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name="SKILL_SLOT_3", Value=2)]
    SKILL_SLOT_3 = 2,
    
    /// <summary>
    /// SKILL_SLOT_S takes 3, directly after SKILL_SLOT_3 at 2, so the four valid slots stay
    /// contiguous.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="SKILL_SLOT_S", Value=3)]
    SKILL_SLOT_S = 3,
    
    /// <summary>
    /// SKILL_SLOT_MAX is 4, the count of valid slots 0 to 3, so it works as an array length:
    /// indexes 0 to 3 are in range, while both SKILL_SLOT_MAX and SKILL_SLOT_INVALID fall outside
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name="SKILL_SLOT_MAX", Value=4)]
    SKILL_SLOT_MAX = 4
  }
  
}

#endregion
