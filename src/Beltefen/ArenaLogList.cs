namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaLogList")]
    public class ArenaLogList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<global::Beltefen.ArenaLog> _loglist = new global::System.Collections.Generic.List<global::Beltefen.ArenaLog>();
        public ArenaLogList() { }

        /// <summary>
        /// Each log is written as its own tag-1 sub-message in list order, and decoding appends
        /// entries in the order they arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"loglist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.ArenaLog> loglist
        {
            get { return _loglist; }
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
