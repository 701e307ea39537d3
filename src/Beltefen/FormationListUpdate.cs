namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationListUpdate")]
    public class FormationListUpdate : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<global::Beltefen.FormationInfo> _formation_list = new global::System.Collections.Generic.List<global::Beltefen.FormationInfo>();
        public FormationListUpdate() { }

        /// <summary>
        /// Each formation is written as a separate length-delimited tag-1 entry, and decoding into
        /// a reused instance appends to the existing entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"formation_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.FormationInfo> formation_list
        {
            get { return _formation_list; }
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
