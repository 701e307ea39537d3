namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaLog")]
    public class ArenaLog : global::ProtoBuf.IExtensible
    {
        private ulong _source_playerguid;
        private string _source_playername;
        private ulong _target_playerguid;
        private string _target_playername;
        private int _win;
        public ArenaLog() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"source_playerguid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong source_playerguid
        {
            get { return _source_playerguid; }
            set { _source_playerguid = value; }
        }

        /// <summary>
        /// Strings are length-delimited UTF-8: "abc" encodes as a key byte, a length byte of 3,
        /// then three bytes, 5 bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"source_playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string source_playername
        {
            get { return _source_playername; }
            set { _source_playername = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"target_playerguid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong target_playerguid
        {
            get { return _target_playerguid; }
            set { _target_playerguid = value; }
        }

        /// <summary>
        /// Same string encoding as source_playername but under tag 4; tag numbers, not property
        /// names, identify fields on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"target_playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string target_playername
        {
            get { return _target_playername; }
            set { _target_playername = value; }
        }

        /// <summary>
        /// The code puts no range on this value. A value of 1 costs 2 bytes with its key, and
        /// negatives cost 11 like any int here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win
        {
            get { return _win; }
            set { _win = value; }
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
