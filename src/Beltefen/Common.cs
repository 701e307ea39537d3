/*
 * Defines the protocol-buffer messages, serialized with protobuf-net, for item lists, per-player
 * battle progress with rolling gold and experience histories, per-actor combat statistics, rank
 * lists and server time. Each class maps public properties to numbered wire tags through
 * ProtoMember attributes. The tag number, not the property or Name string, identifies a field on
 * the wire, so reordering properties is harmless but renumbering a tag breaks both ends. Scalar
 * members marked IsRequired are always written, even when zero. Each class implements IExtensible
 * and keeps fields it does not recognise in a private extension object, so they survive a read
 * followed by a write.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using ProtoBuf;

namespace Beltefen {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
	public partial class ItemInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds an instance with this parameterless constructor before filling in
		/// fields read from the wire, so it must stay public and argument-free.
		/// </summary>
		public ItemInfo() {}

		/// <summary>
		/// Tag 1, written as a plain varint because of TwosComplement: a small positive id such as
		/// 300 takes two bytes (0xAC 0x02), while any negative value takes ten, since the int is
		/// sign-extended to 64 bits.
		/// </summary>
		private int _item_config_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int item_config_id
		{
			get { return _item_config_id; }
			set { _item_config_id = value; }
		}
		/// <summary>
		/// Tag 2, same varint encoding as the id. IsRequired means a count of zero is still written
		/// rather than left out.
		/// </summary>
		private int _item_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int item_count
		{
			get { return _item_count; }
			set { _item_count = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare. It stays null
		/// until protobuf-net asks for it with createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Passes the field by ref so the library helper can create a store and assign it on first
		/// use. When createIfMissing is false and nothing has been stored, the result is null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GatheringItemList")]
	public partial class GatheringItemList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A message pairing an index with a repeated list of ItemInfo entries.
		/// </summary>
		public GatheringItemList() {}

		/// <summary>
		/// Tag 1, a required varint. Nothing in this class bounds its value.
		/// </summary>
		private int _index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// The list is created here and has no setter, so it is never null. On deserialization
		/// protobuf-net appends each decoded ItemInfo to it, which means merging into an existing
		/// instance adds to the entries already there rather than replacing them. An empty list
		/// writes nothing under tag 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemInfo> _items = new global::System.Collections.Generic.List<ItemInfo>();
		/// <summary>
		/// DataFormat.Default for a message type writes each element as its own length-prefixed
		/// sub-message under tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> items
		{
			get { return _items; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"BattleData")]
    public partial class BattleData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// BattleData has tags 1 through 45 in sequence. Tags 1–15 encode with a one-byte key and
        /// tags 16 and above with a two-byte key, because (16 &lt;&lt; 3) = 128 no longer fits in
        /// one varint byte.
        /// </summary>
        public BattleData() {}

        /// <summary>
        /// FixedSize writes the ulong as fixed64, always eight bytes. A varint would need ten bytes
        /// for any value at or above 2^63, so this bounds the size for large identifiers.
        /// </summary>
        private ulong _guid;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong guid
        {
          get { return _guid; }
          set { _guid = value; }
        }
        /// <summary>
        /// Tags 2–5 are required varint counters. Each is written even at zero, and a negative
        /// value costs ten bytes.
        /// </summary>
        private int _battle_exp;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"battle_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle_exp
        {
          get { return _battle_exp; }
          set { _battle_exp = value; }
        }
        private int _battle_time;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"battle_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle_time
        {
          get { return _battle_time; }
          set { _battle_time = value; }
        }
        private int _dead_time;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"dead_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dead_time
        {
          get { return _dead_time; }
          set { _dead_time = value; }
        }
        private int _gold;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
          get { return _gold; }
          set { _gold = value; }
        }
        /// <summary>
        /// Tags 6–10 cover five equipment grades in the order normal, magical, rare, unique, set.
        /// Tags 11–15 and 16–20 repeat the same grades with the auto_sell and auto_smelt suffixes,
        /// in the same order. Each grade's three fields therefore sit five tags apart; for example,
        /// normal is 6, 11 and 16.
        /// </summary>
        private int _normal_equipment;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"normal_equipment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int normal_equipment
        {
          get { return _normal_equipment; }
          set { _normal_equipment = value; }
        }

        private int _magical_equipment;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"magical_equipment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magical_equipment
        {
          get { return _magical_equipment; }
          set { _magical_equipment = value; }
        }
        private int _rare_equipment;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"rare_equipment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rare_equipment
        {
          get { return _rare_equipment; }
          set { _rare_equipment = value; }
        }
        private int _unique_equipment;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"unique_equipment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unique_equipment
        {
          get { return _unique_equipment; }
          set { _unique_equipment = value; }
        }
        private int _set_equipment ;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"set_equipment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int set_equipment
        {
          get { return _set_equipment; }
          set { _set_equipment = value; }
        }

        /// <summary>
        /// First of the five auto_sell fields, tags 11–15, in the same grade order as tags 6–10.
        /// </summary>
        private int _normal_equipment_auto_sell;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true, Name=@"normal_equipment_auto_sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int normal_equipment_auto_sell
        {
          get { return _normal_equipment_auto_sell; }
          set { _normal_equipment_auto_sell = value; }
        }

        private int _magical_equipment_auto_sell;
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name=@"magical_equipment_auto_sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magical_equipment_auto_sell
        {
          get { return _magical_equipment_auto_sell; }
          set { _magical_equipment_auto_sell = value; }
        }
        private int _rare_equipment_auto_sell;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = true, Name=@"rare_equipment_auto_sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rare_equipment_auto_sell
        {
          get { return _rare_equipment_auto_sell; }
          set { _rare_equipment_auto_sell = value; }
        }

        private int _unique_equipment_auto_sell;
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = true, Name=@"unique_equipment_auto_sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unique_equipment_auto_sell
        {
          get { return _unique_equipment_auto_sell; }
          set { _unique_equipment_auto_sell = value; }
        }
        private int _set_equipment_auto_sell;
        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = true, Name=@"set_equipment_auto_sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int set_equipment_auto_sell
        {
          get { return _set_equipment_auto_sell; }
          set { _set_equipment_auto_sell = value; }
        }

        /// <summary>
        /// First of the five auto_smelt fields, tags 16–20. From here on every key is two bytes.
        /// </summary>
        private int _normal_equipment_auto_smelt;
        [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = true, Name=@"normal_equipment_auto_smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int normal_equipment_auto_smelt
        {
          get { return _normal_equipment_auto_smelt; }
          set { _normal_equipment_auto_smelt = value; }
        }
        private int _magical_equipment_auto_smelt;
        [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = true, Name=@"magical_equipment_auto_smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magical_equipment_auto_smelt
        {
          get { return _magical_equipment_auto_smelt; }
          set { _magical_equipment_auto_smelt = value; }
        }
        private int _rare_equipment_auto_smelt ;
        [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = true, Name=@"rare_equipment_auto_smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rare_equipment_auto_smelt
        {
          get { return _rare_equipment_auto_smelt; }
          set { _rare_equipment_auto_smelt = value; }
        }

        private int _unique_equipment_auto_smelt;
        [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = true, Name=@"unique_equipment_auto_smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unique_equipment_auto_smelt
        {
          get { return _unique_equipment_auto_smelt; }
          set { _unique_equipment_auto_smelt = value; }
        }
        private int _set_equipment_auto_smelt;
        [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = true, Name=@"set_equipment_auto_smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int set_equipment_auto_smelt
        {
          get { return _set_equipment_auto_smelt; }
          set { _set_equipment_auto_smelt = value; }
        }

        /// <summary>
        /// Tags 21 and 22 are separate counters. Nothing in this class keeps win_boss_times at or
        /// below boss_times.
        /// </summary>
        private int _boss_times;
        [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = true, Name=@"boss_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int boss_times
        {
          get { return _boss_times; }
          set { _boss_times = value; }
        }
        private int _win_boss_times;
        [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = true, Name=@"win_boss_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_boss_times
        {
          get { return _win_boss_times; }
          set { _win_boss_times = value; }
        }
        /// <summary>
        /// Tags 23 and 24 are both fixed64. The class applies no unit or ordering between the two.
        /// </summary>
        private ulong _start_time;
        [global::ProtoBuf.ProtoMemberAttribute(23, IsRequired = true, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong start_time
        {
          get { return _start_time; }
          set { _start_time = value; }
        }
        private ulong _start_time_this_minute;
        [global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = true, Name=@"start_time_this_minute", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong start_time_this_minute
        {
          get { return _start_time_this_minute; }
          set { _start_time_this_minute = value; }
        }
        /// <summary>
        /// Tags 25 and 26 are running totals held as int. A value past int.MaxValue cannot be
        /// stored here, so any range must be enforced by the code that adds to them.
        /// </summary>
        private int _battle_exp_total;
        [global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = true, Name=@"battle_exp_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle_exp_total
        {
          get { return _battle_exp_total; }
          set { _battle_exp_total = value; }
        }
        private int _gold_total;
        [global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = true, Name=@"gold_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold_total
        {
          get { return _gold_total; }
          set { _gold_total = value; }
        }
        /// <summary>
        /// Repeated int under tag 27, not packed, so every element carries its own two-byte key
        /// followed by its varint. Three entries of 5, 10 and 15 cost 3 × (2 + 1) = 9 bytes. Like
        /// the other getter-only lists, it is never null, and deserialization appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _gold_per_minute_history = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(27, Name=@"gold_per_minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> gold_per_minute_history
        {
          get { return _gold_per_minute_history; }
        }
        /// <summary>
        /// Tag 28, the experience counterpart of tag 27, with the same encoding. Nothing here keeps
        /// the two lists the same length.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _exp_per_minute_history = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(28, Name=@"exp_per_minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> exp_per_minute_history
        {
          get { return _exp_per_minute_history; }
        }
        /// <summary>
        /// Tag 29, stored next to the per-minute lists. Nothing in this class ties its value to
        /// their lengths, so any bound on it must be kept by the code that fills them.
        /// </summary>
        private int _last_index;
        [global::ProtoBuf.ProtoMemberAttribute(29, IsRequired = true, Name=@"last_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_index
        {
          get { return _last_index; }
          set { _last_index = value; }
        }
        /// <summary>
        /// Tags 30 and 31 are required varint counters, written even at zero.
        /// </summary>
        private int _kill_monster_count;
        [global::ProtoBuf.ProtoMemberAttribute(30, IsRequired = true, Name=@"kill_monster_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kill_monster_count
        {
          get { return _kill_monster_count; }
          set { _kill_monster_count = value; }
        }
        private int _token_count;
        [global::ProtoBuf.ProtoMemberAttribute(31, IsRequired = true, Name=@"token_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int token_count
        {
          get { return _token_count; }
          set { _token_count = value; }
        }
        /// <summary>
        /// Held as an int, so any integer on the wire is accepted, not just 0 or 1. Code that
        /// treats it as a flag has to decide how other values are handled.
        /// </summary>
        private int _is_offline;
        [global::ProtoBuf.ProtoMemberAttribute(32, IsRequired = true, Name=@"is_offline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_offline
        {
          get { return _is_offline; }
          set { _is_offline = value; }
        }
        /// <summary>
        /// Repeated int under tag 33, unpacked like the history lists. Its elements carry no
        /// per-entry key, so meaning comes only from their position.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _fight_rating = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(33, Name=@"fight_rating", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> fight_rating
        {
          get { return _fight_rating; }
        }
        /// <summary>
        /// Tags 34 and 35 are required varint values sent alongside the rating list.
        /// </summary>
        private int _fight_rating_gold;
        [global::ProtoBuf.ProtoMemberAttribute(34, IsRequired = true, Name=@"fight_rating_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight_rating_gold
        {
          get { return _fight_rating_gold; }
          set { _fight_rating_gold = value; }
        }
        private int _legend_gold;
        [global::ProtoBuf.ProtoMemberAttribute(35, IsRequired = true, Name=@"legend_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int legend_gold
        {
          get { return _legend_gold; }
          set { _legend_gold = value; }
        }
        /// <summary>
        /// Start of the five-minute set: tags 36 and 37 are the gold and experience lists, and tag
        /// 38 is the int stored with them. The 30-minute set (39–41) and 300-minute set (42–44)
        /// repeat the same three-field layout. This matches the per-minute set at tags 27–29.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _gold_per_5minute_history =
          new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(36, Name=@"gold_per_5minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> gold_per_5minute_history
        {
          get { return _gold_per_5minute_history; }
        }
        private readonly global::System.Collections.Generic.List<int> _exp_per_5minute_history =
          new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(37, Name=@"exp_per_5minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> exp_per_5minute_history
        {
          get { return _exp_per_5minute_history; }
        }
        /// <summary>
        /// Tag 38. Like tag 29, nothing in this class relates its value to the lengths of the lists
        /// at tags 36 and 37.
        /// </summary>
        private int _last_index5;
        [global::ProtoBuf.ProtoMemberAttribute(38, IsRequired = true, Name=@"last_index5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_index5
        {
          get { return _last_index5; }
          set { _last_index5 = value; }
        }
        /// <summary>
        /// Tags 39 and 40 are the 30-minute lists, encoded the same way as the per-minute ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _gold_per_30minute_history =
          new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(39, Name=@"gold_per_30minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> gold_per_30minute_history
        {
          get { return _gold_per_30minute_history; }
        }
        private readonly global::System.Collections.Generic.List<int> _exp_per_30minute_history =
          new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(40, Name=@"exp_per_30minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> exp_per_30minute_history
        {
          get { return _exp_per_30minute_history; }
        }
        /// <summary>
        /// Tag 41, paired with the 30-minute lists.
        /// </summary>
        private int _last_index30;
        [global::ProtoBuf.ProtoMemberAttribute(41, IsRequired = true, Name=@"last_index30", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_index30
        {
          get { return _last_index30; }
          set { _last_index30 = value; }
        }
        /// <summary>
        /// Tags 42 and 43 are the 300-minute lists. They are unpacked repeated ints, so each entry
        /// costs a two-byte key plus its varint.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _gold_per_300minute_history =
          new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(42, Name=@"gold_per_300minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> gold_per_300minute_history
        {
          get { return _gold_per_300minute_history; }
        }
        private readonly global::System.Collections.Generic.List<int> _exp_per_300minute_history =
          new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMemberAttribute(43, Name=@"exp_per_300minute_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> exp_per_300minute_history
        {
          get { return _exp_per_300minute_history; }
        }
        /// <summary>
        /// Tag 44, paired with the 300-minute lists.
        /// </summary>
        private int _last_index300;
        [global::ProtoBuf.ProtoMemberAttribute(44, IsRequired = true, Name=@"last_index300", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_index300
        {
          get { return _last_index300; }
          set { _last_index300 = value; }
        }
        /// <summary>
        /// Tag 45, the last declared tag. A tag above 45 sent by a peer lands in the extension
        /// object instead of failing.
        /// </summary>
        private int _box_dropnum;
        [global::ProtoBuf.ProtoMemberAttribute(45, IsRequired = true, Name=@"box_dropnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int box_dropnum
        {
          get { return _box_dropnum; }
          set { _box_dropnum = value; }
        }
        /// <summary>
        /// Keeps undeclared tags so a BattleData read from a newer peer can be written back without
        /// losing them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetBattleData")]
	public partial class ResetBattleData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A single-field message that carries only a fixed64 guid under tag 1.
		/// </summary>
		public ResetBattleData() {}

		/// <summary>
		/// Eight bytes on the wire whatever the value, like the guid in BattleData.
		/// </summary>
		private ulong _guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillDamage")]
	public partial class SkillDamage : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// One skill's entry in ActorBattleStatistics.skill_damage. Tags 1–3 are all required
		/// varints.
		/// </summary>
		public SkillDamage() {}

		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Held as an int, so a total above int.MaxValue cannot be represented. A negative value is
		/// accepted and costs ten bytes.
		/// </summary>
		private int _damage;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int damage
		{
			get { return _damage; }
			set { _damage = value; }
		}
		private int _times;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillTimes")]
	public partial class SkillTimes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Pairs an id with a count under tags 1 and 2. It has the same shape as SkillDamage, minus
		/// the damage field.
		/// </summary>
		public SkillTimes() {}

		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActorBattleStatistics")]
	public partial class ActorBattleStatistics : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Combat figures for a single actor, keyed by the fixed64 actor_guid at tag 1. The
		/// remaining scalars are required varints.
		/// </summary>
		public ActorBattleStatistics() {}

		private ulong _actor_guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		/// <summary>
		/// Tags 2–7 are independent counters. Nothing in this class keeps, for example, crit_times
		/// below acttck_times.
		/// </summary>
		private int _dodge_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dodge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int dodge_times
		{
			get { return _dodge_times; }
			set { _dodge_times = value; }
		}
		private int _crit_times;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"crit_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int crit_times
		{
			get { return _crit_times; }
			set { _crit_times = value; }
		}
		private int _block_times;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"block_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int block_times
		{
			get { return _block_times; }
			set { _block_times = value; }
		}
		private int _end_life_times;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"end_life_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int end_life_times
		{
			get { return _end_life_times; }
			set { _end_life_times = value; }
		}
		/// <summary>
		/// Tags 6 and 7 use the member names exactly as declared. Both the property and the Name
		/// string must match what the other end expects.
		/// </summary>
		private int _acttck_times;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"acttck_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int acttck_times
		{
			get { return _acttck_times; }
			set { _acttck_times = value; }
		}
		private int _beacttcked_times;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"beacttcked_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int beacttcked_times
		{
			get { return _beacttcked_times; }
			set { _beacttcked_times = value; }
		}
		/// <summary>
		/// Repeated SkillDamage under tag 8, each entry a length-prefixed sub-message. Nothing
		/// enforces unique ids, so two entries with the same id are both kept, in the order they
		/// were read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SkillDamage> _skill_damage = new global::System.Collections.Generic.List<SkillDamage>();
		[global::ProtoBuf.ProtoMember(8, Name=@"skill_damage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SkillDamage> skill_damage
		{
			get { return _skill_damage; }
		}
		/// <summary>
		/// Tags 9, 10 and 12 are required varints. They sit on either side of the fixed64 at tag
		/// 11, since only the tag numbers fix their order on the wire.
		/// </summary>
		private int _damage_take;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"damage_take", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int damage_take
		{
			get { return _damage_take; }
			set { _damage_take = value; }
		}
		private int _hp_recovered;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hp_recovered", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hp_recovered
		{
			get { return _hp_recovered; }
			set { _hp_recovered = value; }
		}
		/// <summary>
		/// Tag 11 is fixed64, so it always takes eight bytes, unlike the varint counters around it.
		/// </summary>
		private ulong _in_battle_time;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"in_battle_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong in_battle_time
		{
			get { return _in_battle_time; }
			set { _in_battle_time = value; }
		}
		private int _death_times;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"death_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int death_times
		{
			get { return _death_times; }
			set { _death_times = value; }
		}
		/// <summary>
		/// Repeated SkillTimes under tag 13. It is not linked to skill_damage, so the two lists can
		/// list different ids or differ in length.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SkillTimes> _skill_times = new global::System.Collections.Generic.List<SkillTimes>();
		[global::ProtoBuf.ProtoMember(13, Name=@"skill_times", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SkillTimes> skill_times
		{
			get { return _skill_times; }
		}
		/// <summary>
		/// Unrecognised tags on an actor entry are stored per instance, not on the enclosing
		/// BattleStatistics.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleStatistics")]
	public partial class BattleStatistics : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Wraps a repeated list of ActorBattleStatistics under tag 1. With no actors, the message
		/// serializes to zero bytes.
		/// </summary>
		public BattleStatistics() {}

		/// <summary>
		/// Never null and append-only on deserialization. Merging two payloads into one instance
		/// concatenates their actor lists without removing duplicate guids.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ActorBattleStatistics> _statistics = new global::System.Collections.Generic.List<ActorBattleStatistics>();
		[global::ProtoBuf.ProtoMember(1, Name=@"statistics", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ActorBattleStatistics> statistics
		{
			get { return _statistics; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResetStatistics")]
	public partial class ResetStatistics : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has no declared members, so an instance serializes to zero bytes unless extension data
		/// was kept from an earlier read.
		/// </summary>
		public ResetStatistics() {}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetStatistics")]
	public partial class GetStatistics : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Another field-free message. Only its type distinguishes it from ResetStatistics and
		/// GetPlayerRankList, since all three encode to the same empty payload.
		/// </summary>
		public GetStatistics() {}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPlayerRankList")]
	public partial class GetPlayerRankList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Field-free like the two messages above, so its body on the wire carries nothing of its
		/// own.
		/// </summary>
		public GetPlayerRankList() {}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankListData")]
	public partial class RankListData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// One row of a rank list: a fixed64 guid, a name string, an int value and an int
		/// headindex, all marked required.
		/// </summary>
		public RankListData() {}

		private ulong _guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// DataFormat.Default on a string writes it as a length-prefixed UTF-8 field under tag 2.
		/// </summary>
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Inside the setter below, value is the implicit setter parameter, not this property. So
		/// _value = value stores the incoming argument even though the property has the same name.
		/// </summary>
		private int _value;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		/// <summary>
		/// Tag 4, a required varint. Its range is not checked here.
		/// </summary>
		private int _headindex;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"headindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int headindex
		{
			get { return _headindex; }
			set { _headindex = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerRankList")]
	public partial class PlayerRankList : global::ProtoBuf.IExtensible
	{
		public PlayerRankList() {}

		/// <summary>
		/// The field is typed as RankListType and written under tag 1 with TwosComplement, so the
		/// number carried on the wire is its underlying integer value.
		/// </summary>
		private RankListType _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public RankListType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Rows under tag 2 in the order they were added or read. The class neither sorts them nor
		/// removes duplicate guids.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RankListData> _RankList = new global::System.Collections.Generic.List<RankListData>();
		[global::ProtoBuf.ProtoMember(2, Name=@"RankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RankListData> RankList
		{
			get { return _RankList; }
		}

		/// <summary>
		/// Tag 3 is fixed64 and required. It is written even when zero.
		/// </summary>
		private ulong _refreshtime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"refreshtime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public ulong refreshtime
		{
			get { return _refreshtime; }
			set { _refreshtime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"ServerTime")]
    public partial class ServerTime : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds a single fixed64 time value under tag 1.
        /// </summary>
        public ServerTime() { }

        /// <summary>
        /// Eight bytes on the wire regardless of magnitude. The class assigns no unit or epoch;
        /// both ends must agree on that themselves.
        /// </summary>
        private ulong _time;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// Like the other messages, it keeps undeclared tags here so a round trip preserves them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
