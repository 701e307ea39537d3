/*
 * Reports one scene's invasion state through a main message and two progress types it can embed.
 * sceneid and state are always written. kill_pro and boss_pro are optional nested messages that
 * are left out when null. The two ranking lists start empty and fill by appending. Each progress
 * type pairs a count with a total, both required, so a reader gets both numbers whenever a
 * progress object is present.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// State of the scene under invasion (sceneid -1 = none) with its progress and rankings.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="InvadeSceneInfoReply")]
	[Serializable]
	public class InvadeSceneInfoReply : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The none value -1 is sign-extended to 64 bits as a varint, so it costs ten bytes, while
		/// a small scene id takes one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="sceneid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int sceneid
		{
			get
			{
				return this._sceneid;
			}
			set
			{
				this._sceneid = value;
			}
		}

		/// <summary>
		/// The SceneState enum is written as its integer value, so its members must keep their
		/// numbers for both sides to agree.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="state", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public SceneState state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		/// <summary>
		/// Optional with a null default, so a reply without kill progress carries no field 3 at all
		/// and the property reads back as null; test for null before reading its counts.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="kill_pro", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public InvadeKillProgress kill_pro
		{
			get
			{
				return this._kill_pro;
			}
			set
			{
				this._kill_pro = value;
			}
		}

		/// <summary>
		/// Both ranking lists are repeated nested messages kept in list order, and an empty list
		/// writes no field 4 or field 6 records.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="kill_rk", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<KillRankList> kill_rk
		{
			get
			{
				return this._kill_rk;
			}
		}

		/// <summary>
		/// The same optional rule as kill_pro applies: null means absent. Nothing in this class
		/// stops both progress objects being set at once, or neither.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="boss_pro", DataFormat=global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public InvadeBossProgress boss_pro
		{
			get
			{
				return this._boss_pro;
			}
			set
			{
				this._boss_pro = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, Name="bossdamage_rk", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DamageRankList> bossdamage_rk
		{
			get
			{
				return this._bossdamage_rk;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _sceneid;

		private SceneState _state;

		/// <summary>
		/// Stays null unless it is set directly or a field 3 record is read.
		/// </summary>
		private InvadeKillProgress _kill_pro;

		private readonly global::System.Collections.Generic.List<KillRankList> _kill_rk = new global::System.Collections.Generic.List<KillRankList>();

		private InvadeBossProgress _boss_pro;

		private readonly global::System.Collections.Generic.List<DamageRankList> _bossdamage_rk = new global::System.Collections.Generic.List<DamageRankList>();

		private global::ProtoBuf.IExtension extensionObject;
	}

	/// <summary>
	/// Monsters killed so far out of the total of the invasion stage.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="InvadeKillProgress")]
	[Serializable]
	public class InvadeKillProgress : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Progress is the pair: kill_count 30 of total_count 120 gives 30 * 100 / 120 = 25
		/// percent. The division is left to the reader, which has to handle a total_count of 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="kill_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int kill_count
		{
			get
			{
				return this._kill_count;
			}
			set
			{
				this._kill_count = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="total_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_count
		{
			get
			{
				return this._total_count;
			}
			set
			{
				this._total_count = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _kill_count;

		private int _total_count;

		private global::ProtoBuf.IExtension extensionObject;
	}

	/// <summary>
	/// Boss hp left out of the total in the decisive stage.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="InvadeBossProgress")]
	[Serializable]
	public class InvadeBossProgress : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This is what remains, not what was dealt: damage done is total_bosshp minus left_bosshp,
		/// so 2000 left of 8000 means 6000 dealt, 75 percent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="left_bosshp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_bosshp
		{
			get
			{
				return this._left_bosshp;
			}
			set
			{
				this._left_bosshp = value;
			}
		}

		/// <summary>
		/// Both values are int, so an hp total above 2147483647 cannot be held.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="total_bosshp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_bosshp
		{
			get
			{
				return this._total_bosshp;
			}
			set
			{
				this._total_bosshp = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Like every field in these progress types, it starts at 0 until it is set or read.
		/// </summary>
		private int _left_bosshp;

		private int _total_bosshp;

		private global::ProtoBuf.IExtension extensionObject;
	}
}
