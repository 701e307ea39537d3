namespace Beltefen
{
    #region friendly name accessors

    #endregion

    /// <summary>
    /// A request with no fields that asks the server for the player's formations.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationRequest")]
    public class FormationRequest : global::ProtoBuf.IExtensible
    {
        public FormationRequest() { }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
