/*
 * Serializable battle event messages that move actors, apply skills, record effects, set hit
 * points, report damage and mark deaths. Actors appear only as integer indices, never as object
 * references, so each message encodes on its own. BattlePosition values travel as nested messages,
 * floats use fixed four-byte encoding, and every class keeps unknown fields in its own extension
 * store so they survive a read and rewrite.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Beltefen
{
	/// <summary>
	/// Carries a mover index, a target index, start and end positions and a move kind; all five
	/// tags are required.
	/// </summary>
	[ProtoContract(Name="Move"), Serializable]
	public class Move : IExtensible
	{
		/// <summary>
		/// Indices 0 to 127 fit in a single varint byte after the tag.
		/// </summary>
		private int _actor_index;
		private int _targetactor_index;
		/// <summary>
		/// Reference-type fields start null, so a new Move has no positions until both are
		/// assigned.
		/// </summary>
		private BattlePosition _from;
		private BattlePosition _to;
		private MoveType _type;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="actor_index", DataFormat=DataFormat.TwosComplement)]
		public int actor_index
		{
			get
			{
				return this._actor_index;
			}
			set
			{
				this._actor_index = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="targetactor_index", DataFormat=DataFormat.TwosComplement)]
		public int targetactor_index
		{
			get
			{
				return this._targetactor_index;
			}
			set
			{
				this._targetactor_index = value;
			}
		}
		/// <summary>
		/// DataFormat.Default writes the position as a length-prefixed nested message under tag 3.
		/// </summary>
		[ProtoMember(3, IsRequired=true, Name="from", DataFormat=DataFormat.Default)]
		public BattlePosition from
		{
			get
			{
				return this._from;
			}
			set
			{
				this._from = value;
			}
		}
		[ProtoMember(4, IsRequired=true, Name="to", DataFormat=DataFormat.Default)]
		public BattlePosition to
		{
			get
			{
				return this._to;
			}
			set
			{
				this._to = value;
			}
		}
		/// <summary>
		/// The enum goes out as its underlying integer, so renumbering MoveType members changes
		/// what existing encoded messages mean.
		/// </summary>
		[ProtoMember(5, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
		public MoveType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		/// <summary>
		/// With createIfMissing false this returns null until an unknown field has been stored;
		/// with true it creates the store and keeps it in extensionObject.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Like Move but names the action and skill behind the motion and adds a duration; it has no
	/// target index.
	/// </summary>
	[ProtoContract(Name="TrackMove"), Serializable]
	public class TrackMove : IExtensible
	{
		private int _actor_index;
		private int _action_id;
		private int _skill_id;
		private float _move_time;
		private BattlePosition _from;
		private BattlePosition _to;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="actor_index", DataFormat=DataFormat.TwosComplement)]
		public int actor_index
		{
			get
			{
				return this._actor_index;
			}
			set
			{
				this._actor_index = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="action_id", DataFormat=DataFormat.TwosComplement)]
		public int action_id
		{
			get
			{
				return this._action_id;
			}
			set
			{
				this._action_id = value;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="skill_id", DataFormat=DataFormat.TwosComplement)]
		public int skill_id
		{
			get
			{
				return this._skill_id;
			}
			set
			{
				this._skill_id = value;
			}
		}
		/// <summary>
		/// FixedSize makes this a 32-bit fixed field, so every value, whether 0.5 or 1000, costs
		/// four bytes after the tag.
		/// </summary>
		[ProtoMember(4, IsRequired=true, Name="move_time", DataFormat=DataFormat.FixedSize)]
		public float move_time
		{
			get
			{
				return this._move_time;
			}
			set
			{
				this._move_time = value;
			}
		}
		[ProtoMember(5, IsRequired=true, Name="from", DataFormat=DataFormat.Default)]
		public BattlePosition from
		{
			get
			{
				return this._from;
			}
			set
			{
				this._from = value;
			}
		}
		[ProtoMember(6, IsRequired=true, Name="to", DataFormat=DataFormat.Default)]
		public BattlePosition to
		{
			get
			{
				return this._to;
			}
			set
			{
				this._to = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Pairs one actor index with one required speed value.
	/// </summary>
	[ProtoContract(Name="ActorSpeed"), Serializable]
	public class ActorSpeed : IExtensible
	{
		private int _actor_index;
		private float _actor_speed;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="actor_index", DataFormat=DataFormat.TwosComplement)]
		public int actor_index
		{
			get
			{
				return this._actor_index;
			}
			set
			{
				this._actor_index = value;
			}
		}
		/// <summary>
		/// Same fixed four-byte float encoding as move_time in TrackMove.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="actor_speed", DataFormat=DataFormat.FixedSize)]
		public float actor_speed
		{
			get
			{
				return this._actor_speed;
			}
			set
			{
				this._actor_speed = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Skill use aimed at a list of actors; it is the only message here with more than one target.
	/// </summary>
	[ProtoContract(Name="SkillOnActor"), Serializable]
	public class SkillOnActor : IExtensible
	{
		private int _source_index;
		private int _skill_id;
		private int _skill_slot_id;
		private int _sn;
		/// <summary>
		/// Created with the object and never replaced; callers add targets to it, and
		/// deserialisation appends to it.
		/// </summary>
		private readonly List<int> _target_index = new List<int>();
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="source_index", DataFormat=DataFormat.TwosComplement)]
		public int source_index
		{
			get
			{
				return this._source_index;
			}
			set
			{
				this._source_index = value;
			}
		}
		/// <summary>
		/// Repeated without IsPacked, so each target is written as its own tag-2 entry: three
		/// targets produce three tag-and-varint pairs, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(2, Name="target_index", DataFormat=DataFormat.TwosComplement)]
		public List<int> target_index
		{
			get
			{
				return this._target_index;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="skill_id", DataFormat=DataFormat.TwosComplement)]
		public int skill_id
		{
			get
			{
				return this._skill_id;
			}
			set
			{
				this._skill_id = value;
			}
		}
		/// <summary>
		/// Tags jump from 3 to 5; a tag 4 arriving on the wire matches no property and lands in the
		/// extension store.
		/// </summary>
		[ProtoMember(5, IsRequired=true, Name="skill_slot_id", DataFormat=DataFormat.TwosComplement)]
		public int skill_slot_id
		{
			get
			{
				return this._skill_slot_id;
			}
			set
			{
				this._skill_slot_id = value;
			}
		}
		[ProtoMember(6, IsRequired=true, Name="sn", DataFormat=DataFormat.TwosComplement)]
		public int sn
		{
			get
			{
				return this._sn;
			}
			set
			{
				this._sn = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Skill aimed at a position instead of actors; tag 2 here is a nested position, while in
	/// SkillOnActor it is the target list, so the two messages cannot be read as each other.
	/// </summary>
	[ProtoContract(Name="SkillOnPosition"), Serializable]
	public class SkillOnPosition : IExtensible
	{
		private int _source_index;
		private BattlePosition _to;
		private int _skill_id;
		private int _sn;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="source_index", DataFormat=DataFormat.TwosComplement)]
		public int source_index
		{
			get
			{
				return this._source_index;
			}
			set
			{
				this._source_index = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="to", DataFormat=DataFormat.Default)]
		public BattlePosition to
		{
			get
			{
				return this._to;
			}
			set
			{
				this._to = value;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="skill_id", DataFormat=DataFormat.TwosComplement)]
		public int skill_id
		{
			get
			{
				return this._skill_id;
			}
			set
			{
				this._skill_id = value;
			}
		}
		[ProtoMember(4, IsRequired=true, Name="sn", DataFormat=DataFormat.TwosComplement)]
		public int sn
		{
			get
			{
				return this._sn;
			}
			set
			{
				this._sn = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Effect event from one actor onto one target, giving an effect id, an operation code and a
	/// duration, all plain ints with no enum to bound them.
	/// </summary>
	[ProtoContract(Name="OptImpact"), Serializable]
	public class OptImpact : IExtensible
	{
		private int _source_index;
		private int _target_index;
		private int _imapctid;
		private int _opttype;
		private int _durationtime;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="source_index", DataFormat=DataFormat.TwosComplement)]
		public int source_index
		{
			get
			{
				return this._source_index;
			}
			set
			{
				this._source_index = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="target_index", DataFormat=DataFormat.TwosComplement)]
		public int target_index
		{
			get
			{
				return this._target_index;
			}
			set
			{
				this._target_index = value;
			}
		}
		/// <summary>
		/// Binary encoding uses only tag 3, so the spelling of the Name string does not change the
		/// encoded bytes.
		/// </summary>
		[ProtoMember(3, IsRequired=true, Name="imapctid", DataFormat=DataFormat.TwosComplement)]
		public int imapctid
		{
			get
			{
				return this._imapctid;
			}
			set
			{
				this._imapctid = value;
			}
		}
		[ProtoMember(4, IsRequired=true, Name="opttype", DataFormat=DataFormat.TwosComplement)]
		public int opttype
		{
			get
			{
				return this._opttype;
			}
			set
			{
				this._opttype = value;
			}
		}
		/// <summary>
		/// Any int is accepted, including zero or a negative value, which costs ten bytes on the
		/// wire.
		/// </summary>
		[ProtoMember(5, IsRequired=true, Name="durationtime", DataFormat=DataFormat.TwosComplement)]
		public int durationtime
		{
			get
			{
				return this._durationtime;
			}
			set
			{
				this._durationtime = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Pairs one index with one hp value and nothing else.
	/// </summary>
	[ProtoContract(Name="HpSyncronize"), Serializable]
	public class HpSyncronize : IExtensible
	{
		private int _index;
		private int _hp;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="index", DataFormat=DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="hp", DataFormat=DataFormat.TwosComplement)]
		public int hp
		{
			get
			{
				return this._hp;
			}
			set
			{
				this._hp = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Eight required ints; because IsRequired forces output, a Damage with every field at zero
	/// still encodes as eight one-byte tags each followed by a one-byte zero, sixteen bytes in all.
	/// </summary>
	[ProtoContract(Name="Damage"), Serializable]
	public class Damage : IExtensible
	{
		private int _source_index;
		private int _target_index;
		private int _damage;
		private int _skill_id;
		private int _impact_id;
		private int _sn;
		private int _parameter;
		/// <summary>
		/// Travels in the same message as damage; nothing in this class checks that the two agree.
		/// </summary>
		private int _hp_remain;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="source_index", DataFormat=DataFormat.TwosComplement)]
		public int source_index
		{
			get
			{
				return this._source_index;
			}
			set
			{
				this._source_index = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="target_index", DataFormat=DataFormat.TwosComplement)]
		public int target_index
		{
			get
			{
				return this._target_index;
			}
			set
			{
				this._target_index = value;
			}
		}
		[ProtoMember(3, IsRequired=true, Name="damage", DataFormat=DataFormat.TwosComplement)]
		public int damage
		{
			get
			{
				return this._damage;
			}
			set
			{
				this._damage = value;
			}
		}
		[ProtoMember(4, IsRequired=true, Name="skill_id", DataFormat=DataFormat.TwosComplement)]
		public int skill_id
		{
			get
			{
				return this._skill_id;
			}
			set
			{
				this._skill_id = value;
			}
		}
		[ProtoMember(5, IsRequired=true, Name="impact_id", DataFormat=DataFormat.TwosComplement)]
		public int impact_id
		{
			get
			{
				return this._impact_id;
			}
			set
			{
				this._impact_id = value;
			}
		}
		[ProtoMember(6, IsRequired=true, Name="sn", DataFormat=DataFormat.TwosComplement)]
		public int sn
		{
			get
			{
				return this._sn;
			}
			set
			{
				this._sn = value;
			}
		}
		[ProtoMember(7, IsRequired=true, Name="parameter", DataFormat=DataFormat.TwosComplement)]
		public int parameter
		{
			get
			{
				return this._parameter;
			}
			set
			{
				this._parameter = value;
			}
		}
		[ProtoMember(8, IsRequired=true, Name="hp_remain", DataFormat=DataFormat.TwosComplement)]
		public int hp_remain
		{
			get
			{
				return this._hp_remain;
			}
			set
			{
				this._hp_remain = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Marks one actor index with a death kind.
	/// </summary>
	[ProtoContract(Name="Dead"), Serializable]
	public class Dead : IExtensible
	{
		private int _index;
		private ActorDeadType _dead_type;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="index", DataFormat=DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}
		/// <summary>
		/// Encoded as the varint of the enum's underlying value, like the other enum fields in this
		/// file.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="dead_type", DataFormat=DataFormat.TwosComplement)]
		public ActorDeadType dead_type
		{
			get
			{
				return this._dead_type;
			}
			set
			{
				this._dead_type = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
