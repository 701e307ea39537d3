namespace Beltefen
{
    #region friendly name accessors

    #endregion

    /// <summary>
    /// A request with no fields. Its type alone makes the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaOpponentCompetitionRequest")]
    public class ArenaOpponentCompetitionRequest : global::ProtoBuf.IExtensible
    {
        public ArenaOpponentCompetitionRequest() { }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
