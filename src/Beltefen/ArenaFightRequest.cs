namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaFightRequest")]
    public class ArenaFightRequest : global::ProtoBuf.IExtensible
    {
        private ulong _competition_guid;
        private int _competition_rank;
        public ArenaFightRequest() { }

        /// <summary>
        /// fixed64 encoding makes this field 9 bytes on the wire for tag 1, regardless of the guid
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"competition_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong competition_guid
        {
            get { return _competition_guid; }
            set { _competition_guid = value; }
        }

        /// <summary>
        /// Encoded as a varint: a rank of 5 takes 2 bytes with its key, but a negative rank such as
        /// -1 takes 11, because TwosComplement sign-extends it to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"competition_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int competition_rank
        {
            get { return _competition_rank; }
            set { _competition_rank = value; }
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
