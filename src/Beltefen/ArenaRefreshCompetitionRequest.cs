namespace Beltefen
{
    #region friendly name accessors

    #endregion

    /// <summary>
    /// A request with no fields. Its type alone asks the server for a new opponent list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRefreshCompetitionRequest")]
    public class ArenaRefreshCompetitionRequest : global::ProtoBuf.IExtensible
    {
        public ArenaRefreshCompetitionRequest() { }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
