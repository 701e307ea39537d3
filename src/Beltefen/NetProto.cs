/*
 * Declares the enumerations exchanged with a protobuf peer: reward sources, character stat kinds,
 * item quality tiers, rank leader tiers and rank list kinds. Each member carries a protobuf-net
 * ProtoEnumAttribute whose Value is the integer written to and read from the stream. The C#
 * constant and the attribute Value are kept equal, and neither may be renumbered unless the other
 * side changes too. Three enums end in a _MAX member one past their last real entry. Three others
 * begin at -1 to give an explicit invalid or absent state.
 */
namespace Beltefen
{
  using ProtoBuf;

  /// <summary>
  /// Numbering starts at 1, so the C# default of 0 for an unset field of this type names no member,
  /// and a comparison against any member fails for it.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"PlayerRewardsType")]
  public enum PlayerRewardsType
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"PLAYER_LEVEL", Value=1)]
    PLAYER_LEVEL = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"SCENE_LEVEL", Value=2)]
    SCENE_LEVEL = 2,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"MISSION_STEP", Value=3)]
    MISSION_STEP = 3,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CHALLENGE_QUEST", Value=4)]
    CHALLENGE_QUEST = 4,
    
    /// <summary>
    /// REWARDS_MAX is one past CHALLENGE_QUEST, so 1 through 4 are the real reward kinds, and a
    /// loop from PLAYER_LEVEL while below REWARDS_MAX visits exactly four.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"REWARDS_MAX", Value=5)]
    REWARDS_MAX = 5
  }
  
  /// <summary>
  /// The integer value of each stat is its identity on the wire, so inserting or reordering a
  /// member in the middle shifts every stat after it and breaks agreement with the peer.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"PropertyType")]
  public enum PropertyType
  {
    
    /// <summary>
    /// INVALID is -1 so it lies outside any 0-based index range. Protobuf writes a negative enum as
    /// a ten-byte varint, while 0 to 127 take one byte.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"INVALID", Value=-1)]
    INVALID = -1,
            
    /// <summary>
    /// Values 0 to 3 are the four primary attributes. Their percent counterparts sit later at 61 to
    /// 64 rather than next to them, so the two groups do not share an offset pattern.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Strength", Value=0)]
    Strength = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Agility", Value=1)]
    Agility = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Intelligence", Value=2)]
    Intelligence = 2,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Spirit", Value=3)]
    Spirit = 3,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Defence", Value=4)]
    Defence = 4,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Resist", Value=5)]
    Resist = 5,
    
    /// <summary>
    /// Entries 6 to 12 are the flat damage kinds, one per element, in a fixed order that later
    /// groups do not repeat.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"PhysicalDamage", Value=6)]
    PhysicalDamage = 6,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"FireDamage", Value=7)]
    FireDamage = 7,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ColdDamage", Value=8)]
    ColdDamage = 8,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"LightningDamage", Value=9)]
    LightningDamage = 9,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"PoisonDamage", Value=10)]
    PoisonDamage = 10,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ArcaneDamage", Value=11)]
    ArcaneDamage = 11,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"HolyDamage", Value=12)]
    HolyDamage = 12,
    
    /// <summary>
    /// Entries 13 to 16 and 20 to 23 form matching pairs for the same four target kinds, listed in
    /// the order Beast, Undead, Demon, Eliet in both runs. For example, AttackUpToDemonPercent at
    /// 15 pairs with DamageDownFromDemonPercent at 22, seven apart.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"AttackUpToBeastPercent", Value=13)]
    AttackUpToBeastPercent = 13,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"AttackUpToUndeadPercent", Value=14)]
    AttackUpToUndeadPercent = 14,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"AttackUpToDemonPercent", Value=15)]
    AttackUpToDemonPercent = 15,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"AttackUpToElietPercent", Value=16)]
    AttackUpToElietPercent = 16,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DamageUpPercent", Value=17)]
    DamageUpPercent = 17,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"IgnorDefencePercent", Value=18)]
    IgnorDefencePercent = 18,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"IgnorResistPercent", Value=19)]
    IgnorResistPercent = 19,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DamageDownFromBeastPercent", Value=20)]
    DamageDownFromBeastPercent = 20,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DamageDownFromUndeadPercent", Value=21)]
    DamageDownFromUndeadPercent = 21,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DamageDownFromDemonPercent", Value=22)]
    DamageDownFromDemonPercent = 22,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DamageDownFromElietPercent", Value=23)]
    DamageDownFromElietPercent = 23,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"PhysicalDamageDownPercent", Value=24)]
    PhysicalDamageDownPercent = 24,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CriticalRate", Value=25)]
    CriticalRate = 25,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CriticalDamageRate", Value=26)]
    CriticalDamageRate = 26,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DodgeRate", Value=27)]
    DodgeRate = 27,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"BlockRate", Value=28)]
    BlockRate = 28,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ReduceCD", Value=29)]
    ReduceCD = 29,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"PhysicalDamageUpPercent", Value=30)]
    PhysicalDamageUpPercent = 30,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"HpUpPercent", Value=31)]
    HpUpPercent = 31,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DefenceUpPercent", Value=32)]
    DefenceUpPercent = 32,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ResistUpPercent", Value=33)]
    ResistUpPercent = 33,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"AllDamageDownPercent", Value=34)]
    AllDamageDownPercent = 34,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ThornPercent", Value=35)]
    ThornPercent = 35,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"MoreGold", Value=36)]
    MoreGold = 36,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"MagicFind", Value=37)]
    MagicFind = 37,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DoubleStrikePercent", Value=38)]
    DoubleStrikePercent = 38,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"StrikeTriggerSkill", Value=39)]
    StrikeTriggerSkill = 39,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"BeHitTriggerSkill", Value=40)]
    BeHitTriggerSkill = 40,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"IdleRegenerateHp", Value=41)]
    IdleRegenerateHp = 41,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"HitRegenerateHp", Value=42)]
    HitRegenerateHp = 42,
    
    /// <summary>
    /// Entries 43 to 47 form one contiguous run of target effects, so a range check from StunTarget
    /// to DisarmTarget inclusive covers exactly five.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"StunTarget", Value=43)]
    StunTarget = 43,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"FreezeTarget", Value=44)]
    FreezeTarget = 44,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"SilentTarget", Value=45)]
    SilentTarget = 45,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"BlindTarget", Value=46)]
    BlindTarget = 46,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DisarmTarget", Value=47)]
    DisarmTarget = 47,
    
    /// <summary>
    /// HPNow at 48, HPFinal at 57 and HPBase at 60 are separate entries, so each hit point figure
    /// travels in its own slot rather than being derived from another.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"HPNow", Value=48)]
    HPNow = 48,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"AttrSkill", Value=49)]
    AttrSkill = 49,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"MagicExp", Value=50)]
    MagicExp = 50,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"SuckBlood", Value=51)]
    SuckBlood = 51,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"IdleRegenerateHpPercent", Value=52)]
    IdleRegenerateHpPercent = 52,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"HitRegenerateHpPercent", Value=53)]
    HitRegenerateHpPercent = 53,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DamageTransHpPercent", Value=54)]
    DamageTransHpPercent = 54,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"SkillBuildTimeReduce", Value=55)]
    SkillBuildTimeReduce = 55,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"SkillDamageUp", Value=56)]
    SkillDamageUp = 56,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"HPFinal", Value=57)]
    HPFinal = 57,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"NoBattleHpPercent", Value=58)]
    NoBattleHpPercent = 58,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"BlockValue", Value=59)]
    BlockValue = 59,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"HPBase", Value=60)]
    HPBase = 60,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"StrengthPercent", Value=61)]
    StrengthPercent = 61,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"AgilityPercent", Value=62)]
    AgilityPercent = 62,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"IntelligencePercent", Value=63)]
    IntelligencePercent = 63,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"SpiritPercent", Value=64)]
    SpiritPercent = 64,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CurePercent", Value=65)]
    CurePercent = 65,
    
    /// <summary>
    /// PROPERTY_MAX is not the last member, because 67 to 76 follow it. A count taken from
    /// PROPERTY_MAX covers 0 to 65 (66 slots) and leaves those later entries out, while
    /// PROPERTY_MAX_MAX at 77 covers all of them.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"PROPERTY_MAX", Value=66)]
    PROPERTY_MAX = 66,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CriticalPercent", Value=67)]
    CriticalPercent = 67,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CriticalDamagePercent", Value=68)]
    CriticalDamagePercent = 68,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"DodgePercent", Value=69)]
    DodgePercent = 69,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"RebirthLv", Value=70)]
    RebirthLv = 70,
    /// <summary>
    /// The six ElementDamage entries 71 to 76 are distinct from the flat damage kinds 7 to 12. They
    /// also use a different element set, with Magic and Nature in place of Arcane and Holy.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ElementDamageColdPercent", Value=71)]
    ElementDamageColdPercent = 71,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ElementDamageFirePercent", Value=72)]
    ElementDamageFirePercent = 72,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ElementDamageLightningPercent", Value=73)]
    ElementDamageLightningPercent = 73,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ElementDamageMagicPercent", Value=74)]
    ElementDamageMagicPercent = 74,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ElementDamageNaturePercent", Value=75)]
    ElementDamageNaturePercent = 75,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"ElementDamagePoisonPercent", Value=76)]
    ElementDamagePoisonPercent = 76,
    /// <summary>
    /// One past the last stat above; sizes the client stat arrays.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"PROPERTY_MAX_MAX", Value=77)]
    PROPERTY_MAX_MAX = 77
  }
  
  /// <summary>
  /// Quality tiers run 0 to 4 in declared order, with -1 for invalid, so a numeric comparison
  /// between two valid qualities follows that order.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"Quality")]
  public enum Quality
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"QUALITY_INVALID", Value=-1)]
    QUALITY_INVALID = -1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"QUALITY_NORMAL", Value=0)]
    QUALITY_NORMAL = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"QUALITY_MAGICAL", Value=1)]
    QUALITY_MAGICAL = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"QUALITY_RARE", Value=2)]
    QUALITY_RARE = 2,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"QUALITY_SET", Value=3)]
    QUALITY_SET = 3,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"QUALITY_UNIQUE", Value=4)]
    QUALITY_UNIQUE = 4,
    
    /// <summary>
    /// QUALITY_MAX is 5, one past QUALITY_UNIQUE, so an array indexed by quality needs 5 slots, and
    /// QUALITY_INVALID has to be excluded before it is used as an index.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"QUALITY_MAX", Value=5)]
    QUALITY_MAX = 5
  }
  
  /// <summary>
  /// NotMashal at -1 marks the absence of any leader tier, leaving 0 to 2 for the three tiers in
  /// declared order. Changing a Name string alters only the schema name, while the Value integer is
  /// what the stream carries.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"RankLeaderType")]
  public enum RankLeaderType
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"NotMashal", Value=-1)]
    NotMashal = -1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"BigMashal", Value=0)]
    BigMashal = 0,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Mashal", Value=1)]
    Mashal = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"SmallMashal", Value=2)]
    SmallMashal = 2
  }
  
  /// <summary>
  /// Like PlayerRewardsType, this enum starts at 1 with no zero member and has no trailing max
  /// entry, so its five kinds are exactly FightValue through Rank inclusive.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"RankListType")]
  public enum RankListType
  {
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"FightValue", Value=1)]
    FightValue = 1,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Coin", Value=2)]
    Coin = 2,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Level", Value=3)]
    Level = 3,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Babel", Value=4)]
    Babel = 4,
    
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"Rank", Value=5)]
    Rank = 5
  }
}
