namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CommonFormationUpdate")]
    public class CommonFormationUpdate : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ulong> _commonactors = new global::System.Collections.Generic.List<ulong>();
        public CommonFormationUpdate() { }

        /// <summary>
        /// Unpacked fixed64 values: each guid costs 9 bytes, so two guids take 18. Duplicates are
        /// not filtered and survive a round trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"commonactors", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public global::System.Collections.Generic.List<ulong> commonactors
        {
            get { return _commonactors; }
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
