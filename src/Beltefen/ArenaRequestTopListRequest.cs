namespace Beltefen
{
    #region friendly name accessors

    #endregion

    /// <summary>
    /// A request with no fields. The server answers with ArenaTopList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRequestTopListRequest")]
    public class ArenaRequestTopListRequest : global::ProtoBuf.IExtensible
    {
        public ArenaRequestTopListRequest() { }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
