namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaPlayer")]
    public class ArenaPlayer : global::ProtoBuf.IExtensible
    {
        private ulong _player_guid;
        private string _name;
        private int _starlevel;
        private int _level;
        private int _segment;
        private int _rank;
        private int _fight_value;
        /// <summary>
        /// Starts as null. While it is null, field 8 is left out of the output, and decoding a
        /// message without field 8 leaves it null, so readers must check it before use.
        /// </summary>
        private global::Beltefen.ArenaActors _actors = null;
        private int _lastwin;
        private int _headIndex;
        public ArenaPlayer() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"player_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong player_guid
        {
            get { return _player_guid; }
            set { _player_guid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"starlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starlevel
        {
            get { return _starlevel; }
            set { _starlevel = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"segment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int segment
        {
            get { return _segment; }
            set { _segment = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"fight_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight_value
        {
            get { return _fight_value; }
            set { _fight_value = value; }
        }

        /// <summary>
        /// DefaultValue(null) together with IsRequired = false marks null as the default, which is
        /// what lets protobuf-net omit the field instead of writing an empty sub-message.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Beltefen.ArenaActors actors
        {
            get { return _actors; }
            set { _actors = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"lastwin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastwin
        {
            get { return _lastwin; }
            set { _lastwin = value; }
        }

        /// <summary>
        /// Tag 10 still fits in a one-byte key, since keys stay one byte for tags 1 to 15, so a
        /// headIndex of 3 costs 2 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"headIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int headIndex
        {
            get { return _headIndex; }
            set { _headIndex = value; }
        }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
