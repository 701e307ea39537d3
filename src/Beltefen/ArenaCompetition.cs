namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaCompetition")]
    public class ArenaCompetition : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<global::Beltefen.ArenaPlayer> _competitions = new global::System.Collections.Generic.List<global::Beltefen.ArenaPlayer>();
        public ArenaCompetition() { }

        /// <summary>
        /// A repeated sub-message at tag 1. An empty list writes nothing at all, so an empty
        /// competition list and an absent one decode the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"competitions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.ArenaPlayer> competitions
        {
            get { return _competitions; }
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
