namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaTopList")]
    public class ArenaTopList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<global::Beltefen.ArenaPlayer> _top_list = new global::System.Collections.Generic.List<global::Beltefen.ArenaPlayer>();
        public ArenaTopList() { }

        /// <summary>
        /// Entries are written and read in list order, one tag-1 sub-message each, so the order of
        /// the list is kept across serialization.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"top_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.ArenaPlayer> top_list
        {
            get { return _top_list; }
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
