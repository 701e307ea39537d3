namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SaveCommonFormation")]
    public class SaveCommonFormation : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ulong> _commonactors = new global::System.Collections.Generic.List<ulong>();
        public SaveCommonFormation() { }

        /// <summary>
        /// Each guid is written separately at 9 bytes. Three guids therefore cost 27 bytes, and an
        /// empty list costs none.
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
