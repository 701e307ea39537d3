namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaRefreshFormationRequest")]
    public class ArenaRefreshFormationRequest : global::ProtoBuf.IExtensible
    {
        private int _formation_id;
        public ArenaRefreshFormationRequest() { }

        /// <summary>
        /// A varint at tag 1: an id of 0 still costs 2 bytes, an id of 300 costs 3, and a negative
        /// id costs 11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"formation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formation_id
        {
            get { return _formation_id; }
            set { _formation_id = value; }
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
