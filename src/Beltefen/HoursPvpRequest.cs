namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HoursPvpRequest")]
    public class HoursPvpRequest : global::ProtoBuf.IExtensible
    {
        private ulong _competition_guid;
        public HoursPvpRequest() { }

        /// <summary>
        /// Uses the same name and encoding as ArenaFightRequest's tag 1, but this message has no
        /// rank field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"competition_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong competition_guid
        {
            get { return _competition_guid; }
            set { _competition_guid = value; }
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
