/*
 * Declares the protobuf-net message contracts for battle data: a top-level Battle carries its mode
 * type, start and end times, and eight optional sub-messages, each describing one battle variant
 * with ActorInBattle lists for two sides plus state and victor enums. ActorInBattle nests
 * BattlePosition values and a list of ActorImpact entries, so serializing a Battle walks this tree
 * and writes each member under its ProtoMember number. BattleRequest and BattleAltarData are not
 * nested in any other type here. The classes hold data only; protobuf-net reads the attributes to
 * build the wire format, and each type keeps unread fields through its extension object.
 */
using UnityEngine;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Beltefen;

namespace Beltefen
{
    /// <summary>
    /// Integer coordinate pair, nested three times inside ActorInBattle. Serializable is separate
    /// from the ProtoContract and does not change the protobuf wire format. Both fields are
    /// varints, so x = 5, y = 3 encodes as 08 05 10 03, four bytes. A negative value such as y = -2
    /// takes ten bytes, because two's complement varint form sign-extends an int32 to 64 bits.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattlePosition")]
    public class BattlePosition : global::ProtoBuf.IExtensible
    {
        private int _x;
        /// <summary>
        /// IsRequired = true makes protobuf-net write the field even when it holds zero, so x = 0
        /// still costs two bytes (08 00) instead of being omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose numbers this class does not declare, so they are
        /// written back out if the object is reserialized. The explicit interface method below is
        /// how protobuf-net reaches it. Extensible.GetExtensionObject takes the field by ref,
        /// creates the store only when createIfMissing is true, and saves it here for reuse on
        /// later calls.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Three required fields: two 64-bit ids around one int. No other type in this file nests it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleRequest")]
    public class BattleRequest : global::ProtoBuf.IExtensible
    {
        private ulong _guid;
        /// <summary>
        /// FixedSize on a ulong selects the fixed64 wire type: key byte 0x09 (field 1, wire type
        /// 1), then exactly eight little-endian bytes, whatever the value. A varint would take one
        /// byte for small ids but nine or ten once a value reaches 2^56, so this form keeps the
        /// message length independent of the id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private int _open;
        /// <summary>
        /// Each ProtoMember number and DataFormat here is the contract with whatever reads these
        /// bytes. The property name is never sent, so renaming open leaves the wire unchanged.
        /// Changing the number 2, or switching TwosComplement to ZigZag, makes existing bytes
        /// decode as a different field or value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int open
        {
            get { return _open; }
            set { _open = value; }
        }
        private ulong _actor_guid;
        /// <summary>
        /// Same fixed64 encoding as guid, under field 3, so its key byte is 0x19 followed by eight
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong actor_guid
        {
            get { return _actor_guid; }
            set { _actor_guid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Pair of ints carried as one element of ActorInBattle.impacts. Each entry is its own embedded
    /// message, so an actor with no impacts adds no bytes for them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActorImpact")]
    public class ActorImpact : global::ProtoBuf.IExtensible
    {
        private int _impactid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"impactid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int impactid
        {
            get { return _impactid; }
            set { _impactid = value; }
        }
        private int _lefttime;
        /// <summary>
        /// Because the field is required, lefttime = 0 is still written as 10 00. A reader
        /// therefore always finds a value here rather than relying on the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lefttime
        {
            get { return _lefttime; }
            set { _lefttime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Per-combatant record listed on both sides of all eight battle variants below. It mixes
    /// fixed-size fields (guid, speed), varint ints, three embedded positions and a repeated impact
    /// list, so its encoded length varies with the values and the number of impacts.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActorInBattle")]
    public class ActorInBattle : global::ProtoBuf.IExtensible
    {
        private ulong _guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private int _battle_index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"battle_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle_index
        {
            get { return _battle_index; }
            set { _battle_index = value; }
        }
        /// <summary>
        /// The three position fields start null, and nothing in this class creates BattlePosition
        /// instances, so they stay null until assigned. Each is written as a length-delimited
        /// embedded message: a position of x = 5, y = 3 becomes 1A 04 08 05 10 03, the key for
        /// field 3, a length of 4, then the inner bytes.
        /// </summary>
        private Beltefen.BattlePosition _position;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Beltefen.BattlePosition position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// target_position and home_position use the same embedded form under keys 0x22 and 0x2A.
        /// They hold references, so assigning one BattlePosition object to two of them makes both
        /// write the same coordinates, and a later change to that object shows in both.
        /// </summary>
        private Beltefen.BattlePosition _target_position;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"target_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Beltefen.BattlePosition target_position
        {
            get { return _target_position; }
            set { _target_position = value; }
        }
        private Beltefen.BattlePosition _home_position;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"home_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Beltefen.BattlePosition home_position
        {
            get { return _home_position; }
            set { _home_position = value; }
        }
        private int _skill_slot_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"skill_slot_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_slot_id
        {
            get { return _skill_slot_id; }
            set { _skill_slot_id = value; }
        }
        /// <summary>
        /// The class keeps no rule between hp and max_hp. Any int, including a negative value or an
        /// hp above max_hp, is written and read back unchanged.
        /// </summary>
        private int _hp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private int _max_hp;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_hp
        {
            get { return _max_hp; }
            set { _max_hp = value; }
        }
        private int _targetindex;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"targetindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetindex
        {
            get { return _targetindex; }
            set { _targetindex = value; }
        }
        private float _speed;
        /// <summary>
        /// FixedSize on a float selects fixed32: key 0x55 (field 10, wire type 5) followed by four
        /// little-endian bytes of the IEEE 754 value, so the field always costs five bytes per
        /// actor.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// The list is readonly and exposed only by a getter, so protobuf-net adds decoded
        /// ActorImpact entries to this existing list instead of replacing it. Deserializing into an
        /// instance that already has entries appends to them. An empty list writes nothing, and an
        /// absent field leaves the list empty, never null. Each element goes out separately under
        /// key 0x5A with its own length prefix.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Beltefen.ActorImpact> _impacts = new global::System.Collections.Generic.List<Beltefen.ActorImpact>();
        [global::ProtoBuf.ProtoMember(11, Name=@"impacts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorImpact> impacts
        {
            get { return _impacts; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Battle variant held by Battle.mappush, field 4. It has the widest layout of the variants:
    /// the shared actor, enemy, state and victor fields at numbers 2 to 5, plus a counter, altar
    /// data, an interval and a string list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"map_push")]
    public class map_push : global::ProtoBuf.IExtensible
    {
        private int _scene_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        /// <summary>
        /// Which side an ActorInBattle belongs to is known only from the list that holds it. The
        /// record itself carries no side flag, so moving an entry between actors and enemies
        /// changes its side.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(3, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        /// <summary>
        /// BattleGroundState is written as the varint of its integer value. A new object holds the
        /// enum's zero value, and because IsRequired is set that zero is written rather than left
        /// out.
        /// </summary>
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Encoded the same way as state, as a required varint of the enum's integer, under field
        /// 5.
        /// </summary>
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private int _battle_times;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"battle_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle_times
        {
            get { return _battle_times; }
            set { _battle_times = value; }
        }
        /// <summary>
        /// The same pair, a single altar_id beside an altars list, is also declared in
        /// BattleAltarData. The two types are not connected in code, so a change to one is not
        /// carried to the other.
        /// </summary>
        private int _altar_id;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"altar_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int altar_id
        {
            get { return _altar_id; }
            set { _altar_id = value; }
        }
        /// <summary>
        /// No IsPacked is set, so each element is written with its own key. A list of 1, 2, 3
        /// becomes 40 01 40 02 40 03, six bytes. An empty list writes nothing, which a reader
        /// cannot tell apart from an absent field.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _altars = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(8, Name=@"altars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> altars
        {
            get { return _altars; }
        }
  
        private int _map_boss_interval;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"map_boss_interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int map_boss_interval
        {
            get { return _map_boss_interval; }
            set { _map_boss_interval = value; }
        }
        /// <summary>
        /// Each string is written as UTF-8 bytes behind a length prefix under key 0x52, one entry
        /// per element, in list order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _mashals = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(10, Name=@"mashals", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> mashals
        {
            get { return _mashals; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Variant held by Battle.babel, field 5. It uses the same fields 2 to 5 as map_push, with
    /// babel_floor at 1 in place of scene_id. The variants share no base type other than
    /// IExtensible, so code that wants the actors of any battle has to look at each variant
    /// separately.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"babelbattle")]
    public class babelbattle : global::ProtoBuf.IExtensible
    {
        private int _babel_floor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"babel_floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int babel_floor
        {
            get { return _babel_floor; }
            set { _babel_floor = value; }
        }
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(3, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Variant held by Battle.boss, field 7. Fields 1 to 5 match map_push, but altars sits at
    /// number 6 here rather than 8, so the same data travels under a different key (0x30 per
    /// element).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"challenge_boss")]
    public class challenge_boss : global::ProtoBuf.IExtensible
    {
        private int _scene_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(3, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private readonly global::System.Collections.Generic.List<int> _altars = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name=@"altars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> altars
        {
            get { return _altars; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Variant held by Battle.pvp, field 6. It has no leading id, so actors, enemies, state and
    /// victor sit at 1 to 4, one lower than in map_push. Bytes from one of these layouts therefore
    /// decode as wrong fields in the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"pvp_battle")]
    public class pvp_battle : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(1, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Variant held by Battle.cow, field 8. It uses the map_push fields 1 to 5, with activity_id in
    /// place of scene_id, plus battle_times at 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"cow_farm")]
    public class cow_farm : global::ProtoBuf.IExtensible
    {
        private int _activity_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(3, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private int _battle_times;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"battle_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle_times
        {
            get { return _battle_times; }
            set { _battle_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Field numbers, types and formats match cow_farm exactly, so bytes written from either decode
    /// cleanly as the other. Only the Battle field that carries it, 9 here against 8, tells the two
    /// apart on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rain_bow_farm")]
    public class rain_bow_farm : global::ProtoBuf.IExtensible
    {
        private int _activity_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(3, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private int _battle_times;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"battle_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battle_times
        {
            get { return _battle_times; }
            set { _battle_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Variant held by Battle.solo, field 11. Its layout is identical to pvp_battle, fields 1 to 4,
    /// so the same interchangeability applies and only the enclosing Battle field number separates
    /// them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"solo_battle")]
    public class solo_battle : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(1, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Variant held by Battle.mapworldboss, field 10. Fields 1 to 6 match challenge_boss. Because
    /// of that, these bytes decode as a challenge_boss, with totaltime and lefttime kept in its
    /// extension object rather than read into properties.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"map_decisiveboss")]
    public class map_decisiveboss : global::ProtoBuf.IExtensible
    {
        private int _scene_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _actors = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(2, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> actors
        {
            get { return _actors; }
        }
  
        private readonly global::System.Collections.Generic.List<Beltefen.ActorInBattle> _enemies = new global::System.Collections.Generic.List<Beltefen.ActorInBattle>();
        [global::ProtoBuf.ProtoMember(3, Name=@"enemies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Beltefen.ActorInBattle> enemies
        {
            get { return _enemies; }
        }
  
        private Beltefen.BattleGroundState _state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleGroundState state
        {
            get { return _state; }
            set { _state = value; }
        }
        private Beltefen.BattleVictor _victor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"victor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Beltefen.BattleVictor victor
        {
            get { return _victor; }
            set { _victor = value; }
        }
        private readonly global::System.Collections.Generic.List<int> _altars = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name=@"altars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> altars
        {
            get { return _altars; }
        }
  
        private int _totaltime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"totaltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totaltime
        {
            get { return _totaltime; }
            set { _totaltime = value; }
        }
        /// <summary>
        /// Nothing here keeps lefttime at or below totaltime, or either one non-negative. They are
        /// independent required ints.
        /// </summary>
        private int _lefttime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lefttime
        {
            get { return _lefttime; }
            set { _lefttime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Top-level envelope. modetype, starttime and endtime are required. The eight variant members
    /// are optional and start null. Nothing in the class ties modetype to which variant is set, or
    /// stops several from being set at once, so a reader must null-check each member it uses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Battle")]
  public class Battle : global::ProtoBuf.IExtensible
  {
    private Beltefen.BattleType _modetype;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"modetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.BattleType modetype
    {
      get { return _modetype; }
      set { _modetype = value; }
    }
    /// <summary>
    /// Plain required int32 varint, like endtime. The class applies no ordering rule between
    /// starttime and endtime.
    /// </summary>
    private int _starttime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int starttime
    {
      get { return _starttime; }
      set { _starttime = value; }
    }
    private int _endtime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    /// <summary>
    /// With IsRequired = false and DefaultValue(null), a null variant is left off the wire entirely
    /// and costs nothing. A set one is written as key 0x22, a length, then its bytes. When reading,
    /// the member stays null unless field 4 is present.
    /// </summary>
    private Beltefen.map_push _mappush = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mappush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.map_push mappush
    {
      get { return _mappush; }
      set { _mappush = value; }
    }
    private Beltefen.babelbattle _babel = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"babel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.babelbattle babel
    {
      get { return _babel; }
      set { _babel = value; }
    }
    private Beltefen.pvp_battle _pvp = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pvp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.pvp_battle pvp
    {
      get { return _pvp; }
      set { _pvp = value; }
    }
    private Beltefen.challenge_boss _boss = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.challenge_boss boss
    {
      get { return _boss; }
      set { _boss = value; }
    }
    private Beltefen.cow_farm _cow = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.cow_farm cow
    {
      get { return _cow; }
      set { _cow = value; }
    }
    private Beltefen.rain_bow_farm _rain_bow = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rain_bow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.rain_bow_farm rain_bow
    {
      get { return _rain_bow; }
      set { _rain_bow = value; }
    }
    /// <summary>
    /// The property name differs from the type it holds. Only field number 10 reaches the wire, so
    /// the name can change freely, but the number cannot.
    /// </summary>
    private Beltefen.map_decisiveboss _mapworldboss = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"mapworldboss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.map_decisiveboss mapworldboss
    {
      get { return _mapworldboss; }
      set { _mapworldboss = value; }
    }
    private Beltefen.solo_battle _solo = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"solo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Beltefen.solo_battle solo
    {
      get { return _solo; }
      set { _solo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
    /// <summary>
    /// Standalone pair of an altar_id and an int list, not nested in any other type here. Its
    /// altars list follows the same unpacked, append-on-read behavior as the other readonly lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleAltarData")]
    public class BattleAltarData : global::ProtoBuf.IExtensible
    {
        private int _altar_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"altar_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int altar_id
        {
            get { return _altar_id; }
            set { _altar_id = value; }
        }
        private readonly global::System.Collections.Generic.List<int> _altars = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"altars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> altars
        {
            get { return _altars; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
