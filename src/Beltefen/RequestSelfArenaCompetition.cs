namespace Beltefen
{
    #region friendly name accessors

    #endregion

    /// <summary>
    /// A request with no body. The message type alone tells the server to send back
    /// SelfArenaCompetition.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RequestSelfArenaCompetition")]
    public class RequestSelfArenaCompetition : global::ProtoBuf.IExtensible
    {
        public RequestSelfArenaCompetition() { }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
