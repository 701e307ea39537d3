/*
 * Defines shared enumerations for achievements, battles, classes, buildings and coin changes, each
 * marked for protobuf-net so that a member keeps the same number when it is written and read back.
 * On every attributed member, the ProtoEnum Name repeats the C# name and the Value repeats the C#
 * number, and each ProtoContract Name repeats its type name. The wire number is what gets stored,
 * so renumbering a member changes how data written earlier is read back. Several enums carry a
 * _MAX member above their real values, and three single-member enums exist only to carry a fixed
 * integer. Two members without ProtoEnum are plain aliases of existing values.
 */
namespace Beltefen {

  #region Enums
  /// <summary>
  /// The six real values, 0 to 5, have no gaps, and ACHIEVE_MAX = 6 equals their count. A loop from
  /// 0 to below ACHIEVE_MAX therefore visits each one, ending at ACHIEVE_OTHER (5).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementClass")]
  public enum AchievementClass
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVE_PLAYER", Value=0)]
    ACHIEVE_PLAYER = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVE_SOULAEQUIP", Value=1)]
    ACHIEVE_SOULAEQUIP = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVE_ATTRIBUTE", Value=2)]
    ACHIEVE_ATTRIBUTE = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVE_BATTLE", Value=3)]
    ACHIEVE_BATTLE = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVE_PRODUCT", Value=4)]
    ACHIEVE_PRODUCT = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVE_OTHER", Value=5)]
    ACHIEVE_OTHER = 5,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVE_MAX", Value=6)]
    ACHIEVE_MAX = 6
  }
    
  /// <summary>
  /// Values come in bands with holes between them: 0–4, 10–15, 20–39, 40–52, 60–61, 80–81, 90–103,
  /// 110–118, 130–136, 140 and 200. The enum can't serve as a dense 0-based index, because an array
  /// sized by ACHIEVEGROUP_MAX (201) would have unnamed slots such as 5–9. Casting an unnamed
  /// number such as 7 to this type still compiles, but it yields a value that Enum.IsDefined
  /// rejects.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchievementGroup")]
  public enum AchievementGroup
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_A_LEVEL", Value=0)]
    PLAYER_A_LEVEL = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_COINS", Value=1)]
    PLAYER_COINS = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_COINS_EFFICIENCY", Value=2)]
    PLAYER_COINS_EFFICIENCY = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_HONORS", Value=3)]
    PLAYER_HONORS = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_COURAGES", Value=4)]
    PLAYER_COURAGES = 4,
            
    /// <summary>
    /// The SOUL values start a new band at 10, leaving 5–9 unused after PLAYER_COURAGES (4).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SOUL_BAR_BUILDS", Value=10)]
    SOUL_BAR_BUILDS = 10,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SOUL_SOR_BUILDS", Value=11)]
    SOUL_SOR_BUILDS = 11,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SOUL_MONK_BUILDS", Value=12)]
    SOUL_MONK_BUILDS = 12,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SOUL_HUNT_BUILDS", Value=13)]
    SOUL_HUNT_BUILDS = 13,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SOUL_COUNT", Value=14)]
    SOUL_COUNT = 14,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SOUL_LEVELS", Value=15)]
    SOUL_LEVELS = 15,
            
    /// <summary>
    /// The EQUIP band runs unbroken from 20 to 39, and GEM follows at 40 with no hole between the
    /// two.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_DROPS", Value=20)]
    EQUIP_DROPS = 20,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_NORMAL_DROPS", Value=21)]
    EQUIP_NORMAL_DROPS = 21,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_MAGICAL_DROPS", Value=22)]
    EQUIP_MAGICAL_DROPS = 22,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_RARE_DROPS", Value=23)]
    EQUIP_RARE_DROPS = 23,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_UNIQUE_DROPS", Value=24)]
    EQUIP_UNIQUE_DROPS = 24,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_SET_DROPS", Value=25)]
    EQUIP_SET_DROPS = 25,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_MAGICAL_ACTOR_WEAR", Value=26)]
    EQUIP_MAGICAL_ACTOR_WEAR = 26,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_RARE_ACTOR_WEAR", Value=27)]
    EQUIP_RARE_ACTOR_WEAR = 27,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_UNIQUE_ACTOR_WEAR", Value=28)]
    EQUIP_UNIQUE_ACTOR_WEAR = 28,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_SET_ACTOR_WEAR", Value=29)]
    EQUIP_SET_ACTOR_WEAR = 29,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_MAGICAL_ALL_ACTOR_WEAR", Value=30)]
    EQUIP_MAGICAL_ALL_ACTOR_WEAR = 30,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_RARE_ALL_ACTOR_WEAR", Value=31)]
    EQUIP_RARE_ALL_ACTOR_WEAR = 31,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_UNIQUE_ALL_ACTOR_WEAR", Value=32)]
    EQUIP_UNIQUE_ALL_ACTOR_WEAR = 32,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_SET_ALL_ACTOR_WEAR", Value=33)]
    EQUIP_SET_ALL_ACTOR_WEAR = 33,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_RARE_ACTOR_ONE_WEAR", Value=34)]
    EQUIP_RARE_ACTOR_ONE_WEAR = 34,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_UNIQUE_ACTOR_ONE_WEAR", Value=35)]
    EQUIP_UNIQUE_ACTOR_ONE_WEAR = 35,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_SET_ACTOR_ONE_WEAR", Value=36)]
    EQUIP_SET_ACTOR_ONE_WEAR = 36,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_ALL_ACTOR_25_LEVEL", Value=37)]
    EQUIP_ALL_ACTOR_25_LEVEL = 37,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_ALL_ACTOR_40_LEVEL", Value=38)]
    EQUIP_ALL_ACTOR_40_LEVEL = 38,
            
    [global::ProtoBuf.ProtoEnum(Name=@"EQUIP_ALL_ACTOR_60_LEVEL", Value=39)]
    EQUIP_ALL_ACTOR_60_LEVEL = 39,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_COUNT", Value=40)]
    GEM_COUNT = 40,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_COMPOSE", Value=41)]
    GEM_COMPOSE = 41,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_COMPOSE_COUNT", Value=42)]
    GEM_COMPOSE_COUNT = 42,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_EMBED", Value=43)]
    GEM_EMBED = 43,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_EMBED_MAX_LEVEL", Value=44)]
    GEM_EMBED_MAX_LEVEL = 44,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ACTOR_8_LEVEL", Value=45)]
    GEM_ACTOR_8_LEVEL = 45,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ACTOR_9_LEVEL", Value=46)]
    GEM_ACTOR_9_LEVEL = 46,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ACTOR_10_LEVEL", Value=47)]
    GEM_ACTOR_10_LEVEL = 47,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ACTOR_11_LEVEL", Value=48)]
    GEM_ACTOR_11_LEVEL = 48,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ALL_ACTOR_8_LEVEL", Value=49)]
    GEM_ALL_ACTOR_8_LEVEL = 49,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ALL_ACTOR_9_LEVEL", Value=50)]
    GEM_ALL_ACTOR_9_LEVEL = 50,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ALL_ACTOR_10_LEVEL", Value=51)]
    GEM_ALL_ACTOR_10_LEVEL = 51,
            
    [global::ProtoBuf.ProtoEnum(Name=@"GEM_ALL_ACTOR_11_LEVEL", Value=52)]
    GEM_ALL_ACTOR_11_LEVEL = 52,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SLOT_FIRST_OPEN", Value=60)]
    SLOT_FIRST_OPEN = 60,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SLOT_OPEN_COUNT", Value=61)]
    SLOT_OPEN_COUNT = 61,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ENHANCE_COST_COIN", Value=80)]
    ENHANCE_COST_COIN = 80,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ENHANCE_ONE_MAX_LEVEL", Value=81)]
    ENHANCE_ONE_MAX_LEVEL = 81,
            
    /// <summary>
    /// The ATTR band has fourteen values, from 90 to 103. The next band starts at 110, leaving
    /// 104–109 free.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_HP", Value=90)]
    ATTR_HP = 90,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_ATTACK", Value=91)]
    ATTR_ATTACK = 91,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_DEFENCE", Value=92)]
    ATTR_DEFENCE = 92,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_CRIT", Value=93)]
    ATTR_CRIT = 93,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_CRIT_DAMAGE", Value=94)]
    ATTR_CRIT_DAMAGE = 94,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_DODGE", Value=95)]
    ATTR_DODGE = 95,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_DOUBLE_STRIKE", Value=96)]
    ATTR_DOUBLE_STRIKE = 96,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_IDLE_REGENERATEHP", Value=97)]
    ATTR_IDLE_REGENERATEHP = 97,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_HIT_REGENERATEHP", Value=98)]
    ATTR_HIT_REGENERATEHP = 98,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_ALLDAMAGER_UP", Value=99)]
    ATTR_ALLDAMAGER_UP = 99,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_ALLDAMAGER_DOWN", Value=100)]
    ATTR_ALLDAMAGER_DOWN = 100,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_MF", Value=101)]
    ATTR_MF = 101,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_MG", Value=102)]
    ATTR_MG = 102,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ATTR_ME", Value=103)]
    ATTR_ME = 103,
            
    /// <summary>
    /// Values 110–118 form one contiguous band even though their name prefixes differ.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BABEL_MAX_FLOOR", Value=110)]
    BABEL_MAX_FLOOR = 110,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BABEL_MAX_LEVEL", Value=111)]
    BABEL_MAX_LEVEL = 111,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PVP_MAX_LEVEL", Value=112)]
    PVP_MAX_LEVEL = 112,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PVP_WIN_COUNT", Value=113)]
    PVP_WIN_COUNT = 113,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PVP_BATTLE_COUNT", Value=114)]
    PVP_BATTLE_COUNT = 114,
            
    [global::ProtoBuf.ProtoEnum(Name=@"COW_KILL_COUNT", Value=115)]
    COW_KILL_COUNT = 115,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BEAR_KILL_COUNT", Value=116)]
    BEAR_KILL_COUNT = 116,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ALTAR_USE_COUNT", Value=117)]
    ALTAR_USE_COUNT = 117,
            
    [global::ProtoBuf.ProtoEnum(Name=@"KILL_ELITE_MONSTER_CONT", Value=118)]
    KILL_ELITE_MONSTER_CONT = 118,
            
    /// <summary>
    /// Values 130–136 are contiguous, and FRIEND_COUNT then stands alone at 140.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ORE_COUNT", Value=130)]
    ORE_COUNT = 130,
            
    [global::ProtoBuf.ProtoEnum(Name=@"HERB_COUNT", Value=131)]
    HERB_COUNT = 131,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SMITHING_COUNT", Value=132)]
    SMITHING_COUNT = 132,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PHARMACY_COUNT", Value=133)]
    PHARMACY_COUNT = 133,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SMELT_EQUIP_COUNT", Value=134)]
    SMELT_EQUIP_COUNT = 134,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SMITHING_BUILD_LEVEL", Value=135)]
    SMITHING_BUILD_LEVEL = 135,
            
    [global::ProtoBuf.ProtoEnum(Name=@"QUESTING_COUNT", Value=136)]
    QUESTING_COUNT = 136,
            
    [global::ProtoBuf.ProtoEnum(Name=@"FRIEND_COUNT", Value=140)]
    FRIEND_COUNT = 140,
            
    /// <summary>
    /// BAG_MAX_SIZE sits alone at 200, far above the other bands. ACHIEVEGROUP_MAX = 201 is one
    /// past it and is the highest value in the enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BAG_MAX_SIZE", Value=200)]
    BAG_MAX_SIZE = 200,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ACHIEVEGROUP_MAX", Value=201)]
    ACHIEVEGROUP_MAX = 201
  }
    
  /// <summary>
  /// This enum holds a single value, 80. Because it is an enum rather than a const int, it must be
  /// cast, as in (int)ActorConst.MAX_ACTOR_LEVEL, before arithmetic or comparison with an int
  /// variable.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActorConst")]
  public enum ActorConst
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAX_ACTOR_LEVEL", Value=80)]
    MAX_ACTOR_LEVEL = 80
  }
    
  /// <summary>
  /// Values 0–5 are contiguous, and Type_Max jumps to 10, leaving 6–9 unnamed. Dead_Common shares 0
  /// with Dead_Nomal, so Enum.ToString or Enum.GetName on 0 may return either name. Code that
  /// matches on the name text should not depend on which one comes back.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActorDeadType")]
  public enum ActorDeadType
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"Dead_Nomal", Value=0)]
    Dead_Nomal = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Dead_Catch", Value=1)]
    Dead_Catch = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Dead_Skill", Value=2)]
    Dead_Skill = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Dead_Rain_Bow", Value=3)]
    Dead_Rain_Bow = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Dead_Cow_Boss", Value=4)]
    Dead_Cow_Boss = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Dead_Rain_Bow_Boss", Value=5)]
    Dead_Rain_Bow_Boss = 5,
            
    /// <summary>
    /// Type_Max (10) is not one past the last real value (5), so it can't double as a count of the
    /// six death types below it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Type_Max", Value=10)]
    Type_Max = 10,
    /// <summary>
    /// Other name of Dead_Nomal (an ordinary death).
    /// </summary>
    Dead_Common = Dead_Nomal
  }
    
  /// <summary>
  /// This enum has a single member, 31, which is read as a number only through a cast to int. That
  /// number is part of the wire contract like any other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActorSpecialCDEnum")]
  public enum ActorSpecialCDEnum
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"MEDIC_CD_INDEX", Value=31)]
    MEDIC_CD_INDEX = 31
  }
    
  /// <summary>
  /// The real values are 0–3, and BUILD_MAX = 4 equals their count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BUILD_TYPE")]
  public enum BUILD_TYPE
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"BUILD_SMITHING", Value=0)]
    BUILD_SMITHING = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BUILD_PHARMACY", Value=1)]
    BUILD_PHARMACY = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BUILD_GATHERING", Value=2)]
    BUILD_GATHERING = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BUILD_QUESTING", Value=3)]
    BUILD_QUESTING = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BUILD_MAX", Value=4)]
    BUILD_MAX = 4
  }
    
  /// <summary>
  /// This enum holds the single value 300 and, like ActorConst, needs a cast to int before use in
  /// integer arithmetic.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BagConst")]
  public enum BagConst
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAX_SLOT_COUNT", Value=300)]
    MAX_SLOT_COUNT = 300
  }
    
  /// <summary>
  /// States are numbered in bands of ten by name prefix: MAP_PUSH takes 10–13, BABEL 20–22,
  /// CHALLENGE_BOSS 30–31, PVP 40–41, MAP_DECISIVE_BOSS 60–61 and PLAYER_SOLO_PLAYER 70–71.
  /// BATTLE_INIT at 0 and BATTLE_RETURN2NORMAL at 80 stand alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleGroundState")]
  public enum BattleGroundState
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_INIT", Value=0)]
    BATTLE_INIT = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_PUSH_RUNNING", Value=10)]
    MAP_PUSH_RUNNING = 10,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_PUSH_RESET", Value=11)]
    MAP_PUSH_RESET = 11,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_PUSH_DEADWAIT", Value=12)]
    MAP_PUSH_DEADWAIT = 12,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_PUSH_RESETWAIT", Value=13)]
    MAP_PUSH_RESETWAIT = 13,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BABEL_RUNNING", Value=20)]
    BABEL_RUNNING = 20,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BABEL_OVER", Value=21)]
    BABEL_OVER = 21,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BABEL_RESET", Value=22)]
    BABEL_RESET = 22,
            
    [global::ProtoBuf.ProtoEnum(Name=@"CHALLENGE_BOSS_RUNNING", Value=30)]
    CHALLENGE_BOSS_RUNNING = 30,
            
    [global::ProtoBuf.ProtoEnum(Name=@"CHALLENGE_BOSS_OVER", Value=31)]
    CHALLENGE_BOSS_OVER = 31,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PVP_RUNNING", Value=40)]
    PVP_RUNNING = 40,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PVP_OVER", Value=41)]
    PVP_OVER = 41,
            
    /// <summary>
    /// The COW_FARM and RAIN_BOW_FARM states share the 50s band. Integer division by ten gives 5
    /// for every value from 50 to 55, so only the exact value tells the two prefixes apart.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"COW_FARM_RUNNING", Value=50)]
    COW_FARM_RUNNING = 50,
            
    [global::ProtoBuf.ProtoEnum(Name=@"COW_FARM_RESET", Value=51)]
    COW_FARM_RESET = 51,
            
    [global::ProtoBuf.ProtoEnum(Name=@"COW_FARM_OVER", Value=52)]
    COW_FARM_OVER = 52,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RAIN_BOW_FARM_RUNNING", Value=53)]
    RAIN_BOW_FARM_RUNNING = 53,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RAIN_BOW_FARM_RESET", Value=54)]
    RAIN_BOW_FARM_RESET = 54,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RAIN_BOW_FARM_OVER", Value=55)]
    RAIN_BOW_FARM_OVER = 55,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_DECISIVE_BOSS_PREPARE", Value=60)]
    MAP_DECISIVE_BOSS_PREPARE = 60,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_DECISIVE_BOSS_RUNNING", Value=61)]
    MAP_DECISIVE_BOSS_RUNNING = 61,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SOLO_PLAYER_RUNNING", Value=70)]
    PLAYER_SOLO_PLAYER_RUNNING = 70,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SOLO_PLAYER_OVER", Value=71)]
    PLAYER_SOLO_PLAYER_OVER = 71,
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_RETURN2NORMAL", Value=80)]
    BATTLE_RETURN2NORMAL = 80
  }
    
  /// <summary>
  /// Values 0–10 have no holes. NONE shares 0 with BATTLE_DEFAULT, so both default(BattleType) and
  /// a field never assigned read as that same value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleType")]
  public enum BattleType
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_DEFAULT", Value=0)]
    BATTLE_DEFAULT = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_INVADE", Value=1)]
    MAP_INVADE = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_FIGHT", Value=2)]
    MAP_FIGHT = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BABEL_FIGHT", Value=3)]
    BABEL_FIGHT = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BOSS_CHALLENGE", Value=4)]
    BOSS_CHALLENGE = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PEOPLE_VS_PEOPLE", Value=5)]
    PEOPLE_VS_PEOPLE = 5,
            
    [global::ProtoBuf.ProtoEnum(Name=@"COW_FARM", Value=6)]
    COW_FARM = 6,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RAIN_BOW_FARM", Value=7)]
    RAIN_BOW_FARM = 7,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAP_FIGHTWORLDBOSS", Value=8)]
    MAP_FIGHTWORLDBOSS = 8,
            
    [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_SOLO_PLAYER", Value=9)]
    PLAYER_SOLO_PLAYER = 9,
            
    [global::ProtoBuf.ProtoEnum(Name=@"HOURS_PEOPLE_VS_PEOPLE", Value=10)]
    HOURS_PEOPLE_VS_PEOPLE = 10,
    /// <summary>
    /// Other name of BATTLE_DEFAULT: no battle under way.
    /// </summary>
    NONE = BATTLE_DEFAULT
  }
    
  /// <summary>
  /// default(BattleVictor) is BATTLE_NONE (0), so a result that was never assigned reads as no
  /// victor rather than as either side.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleVictor")]
  public enum BattleVictor
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_NONE", Value=0)]
    BATTLE_NONE = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_HOME", Value=1)]
    BATTLE_HOME = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BATTLE_ENEMY", Value=2)]
    BATTLE_ENEMY = 2
  }
    
  /// <summary>
  /// The invalid case is -1, not 0, so default(Class), and therefore an unassigned Class field, is
  /// Barbarian rather than InvalidProfession. Code that needs "no class" must assign
  /// InvalidProfession explicitly. The real classes are 0–3, and CLASS_MAX = 4 is their count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Class")]
  public enum Class
  {
            
    /// <summary>
    /// In protobuf, the negative value -1 is written as a sign-extended varint that takes ten bytes
    /// on the wire, where the values 0–3 take one byte each.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"InvalidProfession", Value=-1)]
    InvalidProfession = -1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Barbarian", Value=0)]
    Barbarian = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Sorceress", Value=1)]
    Sorceress = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Monk", Value=2)]
    Monk = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Hunter", Value=3)]
    Hunter = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"CLASS_MAX", Value=4)]
    CLASS_MAX = 4
  }
    
  /// <summary>
  /// Values start at 1, so default(CoinAddType) is 0, which names no member, and Enum.IsDefined
  /// returns false for it. Values 1–13 are contiguous.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CoinAddType")]
  public enum CoinAddType
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"DropAdd", Value=1)]
    DropAdd = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Questing", Value=2)]
    Questing = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Reward", Value=3)]
    Reward = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SellItem", Value=4)]
    SellItem = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BuyItem", Value=5)]
    BuyItem = 5,
            
    [global::ProtoBuf.ProtoEnum(Name=@"CDKReward", Value=6)]
    CDKReward = 6,
            
    [global::ProtoBuf.ProtoEnum(Name=@"CowFarm", Value=7)]
    CowFarm = 7,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RainBowFarm", Value=8)]
    RainBowFarm = 8,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RankCost", Value=9)]
    RankCost = 9,
            
    [global::ProtoBuf.ProtoEnum(Name=@"NewBieReward", Value=10)]
    NewBieReward = 10,
            
    [global::ProtoBuf.ProtoEnum(Name=@"Skill", Value=11)]
    Skill = 11,
            
    [global::ProtoBuf.ProtoEnum(Name=@"FightRating", Value=12)]
    FightRating = 12,
            
    [global::ProtoBuf.ProtoEnum(Name=@"CoinMAILADD", Value=13)]
    CoinMAILADD = 13,
            
    /// <summary>
    /// GMReward jumps to 99, leaving 14–98 unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GMReward", Value=99)]
    GMReward = 99
  }
  #endregion
}
