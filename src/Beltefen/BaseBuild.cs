/*
 * Declares the protobuf-net messages for raising a building's level: a request naming a building
 * type, a reply with a result and an optional level record, the level record pairing a type with a
 * level number, and a container holding a list of level records. BuildLevel is nested both in the
 * reply and in the list message, so changing its tags changes both. None of the classes holds
 * logic or shared state.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen{
	[global::ProtoBuf.ProtoContractAttribute(Name=@"RequestLavelUpBuild")]
	[global::System.Serializable]
	public class RequestLavelUpBuild : global::ProtoBuf.IExtensible {
		private BUILD_TYPE _type;
		/// <summary>
		/// Written under tag 1 as a varint of its numeric value, even when that value is 0, because
		/// the field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public BUILD_TYPE type {
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ReplyLavelUpBuild")]
	public class ReplyLavelUpBuild : global::ProtoBuf.IExtensible {
		private Result _ret;
		/// <summary>
		/// Required, so the result is always written as a varint under tag 1, even when its value
		/// is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Result ret {
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional with a null default: when null nothing is written for tag 2, and a reply
		/// decoded without tag 2 leaves level null, so readers must check for null before use.
		/// </summary>
		private BuildLevel _level = null;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public BuildLevel level {
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"BuildLevel")]
	public class BuildLevel : global::ProtoBuf.IExtensible {
		private BUILD_TYPE _type;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public BUILD_TYPE type {
			get { return _type; }
			set { _type = value; }
		}
		private int _build_level;
		/// <summary>
		/// Example: type 1 with level 5 encodes as 0x08 0x01 0x10 0x05.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"build_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int build_level {
			get { return _build_level; }
			set { _build_level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::ProtoBuf.ProtoContractAttribute(Name=@"PlayerBuildsLevel")]
	[global::System.Serializable]
	public class PlayerBuildsLevel : IExtensible{
		/// <summary>
		/// Read-only list filled by appending during decode; repeated and unpacked, so each
		/// BuildLevel is its own length-prefixed entry under tag 1, and an empty list writes no
		/// bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BuildLevel> _levels = new global::System.Collections.Generic.List<BuildLevel>();
		[global::ProtoBuf.ProtoMemberAttribute(1, Name=@"levels", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BuildLevel> levels{
			get { return _levels; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
