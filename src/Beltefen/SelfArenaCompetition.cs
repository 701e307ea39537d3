namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SelfArenaCompetition")]
    public class SelfArenaCompetition : global::ProtoBuf.IExtensible
    {
        private global::Beltefen.ArenaPlayer _myself;
        public SelfArenaCompetition() { }

        /// <summary>
        /// Starts as null until it is assigned. When set, the player is written as one nested
        /// message, including its optional actors.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"myself", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Beltefen.ArenaPlayer myself
        {
            get { return _myself; }
            set { _myself = value; }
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
