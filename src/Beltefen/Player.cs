/*
 * Describes a player record as one protobuf-net message: 52 scalar fields under tags 1 to 16, 20
 * to 30 and 32 to 56, and four repeated ulong id lists under tags 17, 18, 19 and 31. The scalars
 * are plain get/set pairs over private fields. Each list is created with the object and exposed
 * without a setter, so readers fill it in place. Tags, not declaration order or the Name strings,
 * decide the binary form, and protobuf-net writes members in ascending tag order. Unrecognized
 * tags are kept by the extension store so they survive a read and a rewrite.
 */
namespace Beltefen
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Player")]
	public  class Player : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing fields for the scalar members; each holds 0 for numbers and enums, or null for
		/// strings, until it is set or read from the wire.
		/// </summary>
		private ulong _guid;
		private string _name;
		private int _head;
		private int _gender;
		private int _prestige;
		private string _title;
		private long _coin;
		private long _diamonds;
		private int _level;
		private int _exp;
		private int _kill_boss_scene_id;
		private int _babel_floor;
		private int _auto_smelt;
		private int _auto_sell;
		private int _hprevert_limit;
		private int _arena_challenge_times;
		private int _vip_level;
		private int _vip_exp;
		private long _main_thread_step;
		private int _level_reward_index;
		private int _scene_reward_index;
		private int _battle_talent_left_points;
		private int _product_talent_left_points;
		private int _smithinglist_size;
		private int _pharmacylist_size;
		private int _questing_size;
		private ulong _guide_bitmap;
		private Beltefen.BattleType _fight_type;
		private int _max_friend_cout;
		private long _honor;
		private int _cow_farm_count;
		private int _rain_bow_count;
		private long _babel_token;
		private int _babel_challenge_times;
		private int _military_rank;
		private int _take_mrank_reward_today;
		private int _donate_today;
		private int _achieve;
		private int _refreshmonstertime;
		private int _addpharmacypetup;
		private int _addsmithingpetup;
		private int _addquestingpetup;
		private int _addgatheringpetup;
		/// <summary>
		/// These two bitmaps are signed longs sent as varints, unlike guide_bitmap, which is an
		/// unsigned fixed64; see tags 48 and 49.
		/// </summary>
		private long _challenge_bitmap;
		private long _challenge_reward_bitmap;
		private int _recently_server_id;
		private int _random_stroe_rp;
		private int _scene_explored;
		private int _gold_draw_times;
		private int _friend_value;
		private BattleType _Cur_BattleType;
		/// <summary>
		/// Sent fixed-size under tag 56 like guid, so it costs a two-byte key plus eight bytes.
		/// </summary>
		private ulong _Cur_BattleId;

		/// <summary>
		/// Each id list is allocated here and marked readonly, so it exists from construction, its
		/// getter never yields null, and deserialization adds to it rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _actors = new global::System.Collections.Generic.List<ulong>();
		

		private readonly global::System.Collections.Generic.List<ulong> _items = new global::System.Collections.Generic.List<ulong>();

		private readonly global::System.Collections.Generic.List<ulong> _equips = new global::System.Collections.Generic.List<ulong>();
		

		/// <summary>
		/// Declared after the other lists but carried under tag 31, between guide_bitmap and
		/// fight_type on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _equip_equips = new global::System.Collections.Generic.List<ulong>();
		
		/// <summary>
		/// Holds fields read under tags this class does not declare, so writing the object back out
		/// keeps them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

       
		/// <summary>
		/// Tag 1, fixed64: key byte (1&lt;&lt;3)|1 = 9 followed by eight bytes, so a guid always
		/// costs nine bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
        
		/// <summary>
		/// Strings travel length-prefixed as UTF-8; IsRequired means an empty string is still
		/// written, as a key plus a zero length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
        
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int head
		{
			get { return _head; }
			set { _head = value; }
		}
        
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gender
		{
			get { return _gender; }
			set { _gender = value; }
		}
        
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prestige
		{
			get { return _prestige; }
			set { _prestige = value; }
		}
        
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
        
		/// <summary>
		/// coin and diamonds are 64-bit varints: 1000 takes two bytes, while any negative amount
		/// sign-extends to ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long coin
		{
			get { return _coin; }
			set { _coin = value; }
		}
        
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"diamonds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long diamonds
		{
			get { return _diamonds; }
			set { _diamonds = value; }
		}
        
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
        
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
        
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"kill_boss_scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int kill_boss_scene_id
		{
			get { return _kill_boss_scene_id; }
			set { _kill_boss_scene_id = value; }
		}
        
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"babel_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int babel_floor
		{
			get { return _babel_floor; }
			set { _babel_floor = value; }
		}
        
		/// <summary>
		/// These are single ints, while BattleSetting carries auto_smelt_quality and
		/// auto_sell_quality as lists; the two shapes do not share a wire layout.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"auto_smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int auto_smelt
		{
			get { return _auto_smelt; }
			set { _auto_smelt = value; }
		}
        
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"auto_sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int auto_sell
		{
			get { return _auto_sell; }
			set { _auto_sell = value; }
		}
        
		/// <summary>
		/// Shares its name and encoding with BattleSetting.hprevert_limit, but sits under tag 15
		/// instead of 3, so bytes from one message do not decode into the other's field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"hprevert_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hprevert_limit
		{
			get { return _hprevert_limit; }
			set { _hprevert_limit = value; }
		}
        
		/// <summary>
		/// From this tag on, keys need two bytes: (16&lt;&lt;3)|0 = 128 no longer fits in seven
		/// bits, so each later field costs one byte more than those above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"arena_challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int arena_challenge_times
		{
			get { return _arena_challenge_times; }
			set { _arena_challenge_times = value; }
		}

        /// <summary>
        /// 玩家的演员列表
        /// </summary>
		[global::ProtoBuf.ProtoMember(17, DataFormat = global::ProtoBuf.DataFormat.FixedSize, Name=@"actors")]
		public global::System.Collections.Generic.List<ulong> actors
		{
			// Non-packed repeated fixed64: each id is written as its own two-byte key plus eight
			// bytes, so three actors cost 30 bytes.
			get { return _actors; }
		}
		
        /// <summary>
        /// 玩家的道具列表
        /// </summary>
		[global::ProtoBuf.ProtoMember(18, DataFormat = global::ProtoBuf.DataFormat.FixedSize, Name=@"items")]
		public global::System.Collections.Generic.List<ulong> items
		{
			// As with actors, each item id is a separate key and value; an empty list writes
			// nothing, so an empty list and an absent field read back the same.
			get { return _items; }
		}
		
        /// <summary>
        /// 玩家的装备列表
        /// </summary>
		[global::ProtoBuf.ProtoMember(19, DataFormat = global::ProtoBuf.DataFormat.FixedSize, Name=@"equips")]
		public global::System.Collections.Generic.List<ulong> equips
		{
			// Merging a stream into an existing instance appends to this list rather than clearing
			// it first.
			get { return _equips; }
		}



		/// <summary>
		/// Tag 20 resumes the scalars after the three lists; tags need not follow declaration
		/// order, only stay unique.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
        
		[global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip_exp
		{
			get { return _vip_exp; }
			set { _vip_exp = value; }
		}
        
		[global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"main_thread_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long main_thread_step
		{
			get { return _main_thread_step; }
			set { _main_thread_step = value; }
		}
        
		/// <summary>
		/// PlayerRewardLevel also carries this value alone under tag 1, and scene_reward_index
		/// below pairs with PlayerRewardScene the same way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"level_reward_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level_reward_index
		{
			get { return _level_reward_index; }
			set { _level_reward_index = value; }
		}
        
		[global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"scene_reward_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int scene_reward_index
		{
			get { return _scene_reward_index; }
			set { _scene_reward_index = value; }
		}
        
		[global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"battle_talent_left_points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int battle_talent_left_points
		{
			get { return _battle_talent_left_points; }
			set { _battle_talent_left_points = value; }
		}
        
		/// <summary>
		/// Talent point counters are plain ints; nothing here keeps them non-negative, and a
		/// negative one is sent as ten varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"product_talent_left_points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int product_talent_left_points
		{
			get { return _product_talent_left_points; }
			set { _product_talent_left_points = value; }
		}
        
		/// <summary>
		/// smithinglist_size, pharmacylist_size and questing_size are stored counts; Player holds
		/// no lists that they are checked against.
		/// </summary>
		[global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"smithinglist_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int smithinglist_size
		{
			get { return _smithinglist_size; }
			set { _smithinglist_size = value; }
		}
        
		[global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"pharmacylist_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pharmacylist_size
		{
			get { return _pharmacylist_size; }
			set { _pharmacylist_size = value; }
		}
        
		[global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"questing_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int questing_size
		{
			get { return _questing_size; }
			set { _questing_size = value; }
		}
        
		/// <summary>
		/// Unsigned and fixed-size, so all 64 bits round-trip and the field always costs two key
		/// bytes plus eight; setting bit 63 does not enlarge it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"guide_bitmap", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong guide_bitmap
		{
			get { return _guide_bitmap; }
			set { _guide_bitmap = value; }
		}
		

		[global::ProtoBuf.ProtoMember(31, DataFormat = global::ProtoBuf.DataFormat.FixedSize, Name=@"equip_equips")]
		public global::System.Collections.Generic.List<ulong> equip_equips
		{
			// A tag 31 list of fixed64 ids, written like actors: a two-byte key plus eight bytes
			// per element.
			get { return _equip_equips; }
		}
        
		/// <summary>
		/// fight_type and Cur_BattleType (tag 55) are both BattleType varints; because of
		/// IsRequired, the enum's zero value is written too.
		/// </summary>
		[global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"fight_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public BattleType fight_type
		{
			get { return _fight_type; }
			set { _fight_type = value; }
		}
        
		[global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"max_friend_cout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int max_friend_cout
		{
			get { return _max_friend_cout; }
			set { _max_friend_cout = value; }
		}
        
		[global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
        
		[global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"cow_farm_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cow_farm_count
		{
			get { return _cow_farm_count; }
			set { _cow_farm_count = value; }
		}
        
		[global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"rain_bow_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rain_bow_count
		{
			get { return _rain_bow_count; }
			set { _rain_bow_count = value; }
		}
        
		[global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"babel_token", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long babel_token
		{
			get { return _babel_token; }
			set { _babel_token = value; }
		}
        
		[global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"babel_challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int babel_challenge_times
		{
			get { return _babel_challenge_times; }
			set { _babel_challenge_times = value; }
		}
        
		[global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"military_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int military_rank
		{
			get { return _military_rank; }
			set { _military_rank = value; }
		}
        
		[global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"take_mrank_reward_today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int take_mrank_reward_today
		{
			get { return _take_mrank_reward_today; }
			set { _take_mrank_reward_today = value; }
		}
        
		[global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"donate_today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int donate_today
		{
			get { return _donate_today; }
			set { _donate_today = value; }
		}
        
		[global::ProtoBuf.ProtoMember(42, IsRequired = true, Name=@"achieve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve
		{
			get { return _achieve; }
			set { _achieve = value; }
		}
        
		[global::ProtoBuf.ProtoMember(43, IsRequired = true, Name=@"refreshmonstertime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int refreshmonstertime
		{
			get { return _refreshmonstertime; }
			set { _refreshmonstertime = value; }
		}
        
		/// <summary>
		/// Tags 44 to 47 hold the same four ints that UpdatePlayerTalentData sends under tags 1 to
		/// 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(44, IsRequired = true, Name=@"addpharmacypetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addpharmacypetup
		{
			get { return _addpharmacypetup; }
			set { _addpharmacypetup = value; }
		}
        
		[global::ProtoBuf.ProtoMember(45, IsRequired = true, Name=@"addsmithingpetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addsmithingpetup
		{
			get { return _addsmithingpetup; }
			set { _addsmithingpetup = value; }
		}
        
		[global::ProtoBuf.ProtoMember(46, IsRequired = true, Name=@"addquestingpetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addquestingpetup
		{
			get { return _addquestingpetup; }
			set { _addquestingpetup = value; }
		}
        
		[global::ProtoBuf.ProtoMember(47, IsRequired = true, Name=@"addgatheringpetup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addgatheringpetup
		{
			get { return _addgatheringpetup; }
			set { _addgatheringpetup = value; }
		}
        
		/// <summary>
		/// A signed long sent as a varint: a bitmap with only bit 0 set is the value 1 and costs
		/// one byte, but one with bit 63 set is negative and costs ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(48, IsRequired = true, Name=@"challenge_bitmap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long challenge_bitmap
		{
			get { return _challenge_bitmap; }
			set { _challenge_bitmap = value; }
		}
        
		/// <summary>
		/// Same encoding as challenge_bitmap, so the size grows with the highest bit set, at seven
		/// bits per byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(49, IsRequired = true, Name=@"challenge_reward_bitmap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long challenge_reward_bitmap
		{
			get { return _challenge_reward_bitmap; }
			set { _challenge_reward_bitmap = value; }
		}
        
		/// <summary>
		/// Tags 50 to 56 all use two-byte keys, so each required int among them costs at least
		/// three bytes even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(50, IsRequired = true, Name=@"recently_server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int recently_server_id
		{
			get { return _recently_server_id; }
			set { _recently_server_id = value; }
		}
        
		[global::ProtoBuf.ProtoMember(51, IsRequired = true, Name=@"random_stroe_rp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int random_stroe_rp
		{
			get { return _random_stroe_rp; }
			set { _random_stroe_rp = value; }
		}
        
		[global::ProtoBuf.ProtoMember(52, IsRequired = true, Name=@"scene_explored", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int scene_explored
		{
			get { return _scene_explored; }
			set { _scene_explored = value; }
		}
        
		[global::ProtoBuf.ProtoMember(53, IsRequired = true, Name=@"gold_draw_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gold_draw_times
		{
			get { return _gold_draw_times; }
			set { _gold_draw_times = value; }
		}
        
		[global::ProtoBuf.ProtoMember(54, IsRequired = true, Name=@"friend_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int friend_value
		{
			get { return _friend_value; }
			set { _friend_value = value; }
		}
        
		/// <summary>
		/// These tag names keep their capital letters; Name strings only label the schema and never
		/// appear in the binary stream.
		/// </summary>
		[global::ProtoBuf.ProtoMember(55, IsRequired = true, Name=@"Cur_BattleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public BattleType Cur_BattleType
		{
			get { return _Cur_BattleType; }
			set { _Cur_BattleType = value; }
		}
        
		/// <summary>
		/// Fixed64 like guid; with a two-byte key for tag 56, it always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(56, IsRequired = true, Name=@"Cur_BattleId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong Cur_BattleId
		{
			get { return _Cur_BattleId; }
			set { _Cur_BattleId = value; }
		}

		/// <summary>
		/// Creates the extension store only when createIfMissing is true and otherwise returns
		/// whatever is already held; protobuf-net calls it to stash or replay unknown fields.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
