namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaActors")]
    public class ArenaActors : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<global::Beltefen.ArenaActor> _actor = new global::System.Collections.Generic.List<global::Beltefen.ArenaActor>();
        public ArenaActors() { }

        /// <summary>
        /// Each actor is written as its own length-delimited tag-1 entry, and decoding into an
        /// existing instance appends to this list rather than replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"actor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.ArenaActor> actor
        {
            get { return _actor; }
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
