namespace Beltefen
{
    #region friendly name accessors

    #endregion

    /// <summary>
    /// A request with no fields. The message type alone carries its meaning.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaBuyFightChanceRequest")]
    public class ArenaBuyFightChanceRequest : global::ProtoBuf.IExtensible
    {
        public ArenaBuyFightChanceRequest() { }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
