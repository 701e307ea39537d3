namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReplyArenaFight")]
    public class ReplyArenaFight : global::ProtoBuf.IExtensible
    {
        private global::Beltefen.Result _ret;
        public ReplyArenaFight() { }

        /// <summary>
        /// The enum is written as a varint of its numeric value, so the sender and receiver must
        /// share the same numbering.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::Beltefen.Result ret
        {
            get { return _ret; }
            set { _ret = value; }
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
