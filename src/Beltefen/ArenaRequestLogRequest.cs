namespace Beltefen
{
    #region friendly name accessors

    #endregion

    /// <summary>
    /// A request with no fields. The server answers with ArenaLogList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRequestLogRequest")]
    public class ArenaRequestLogRequest : global::ProtoBuf.IExtensible
    {
        public ArenaRequestLogRequest() { }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
