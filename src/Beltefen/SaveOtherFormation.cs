namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SaveOtherFormation")]
    public class SaveOtherFormation : global::ProtoBuf.IExtensible
    {
        private global::Beltefen.FormationInfo _formationinfo;
        public SaveOtherFormation() { }

        /// <summary>
        /// Starts as null until it is assigned. When set, the FormationInfo is written as a nested
        /// length-delimited message at tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"formationinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Beltefen.FormationInfo formationinfo
        {
            get { return _formationinfo; }
            set { _formationinfo = value; }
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
