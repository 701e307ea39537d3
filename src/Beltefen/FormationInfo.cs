namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationInfo")]
    public class FormationInfo : global::ProtoBuf.IExtensible
    {
        private global::Beltefen.FormationType _formation_type;
        private readonly global::System.Collections.Generic.List<global::Beltefen.FormationActor> _actors = new global::System.Collections.Generic.List<global::Beltefen.FormationActor>();
        public FormationInfo() { }

        /// <summary>
        /// The enum goes on the wire as a varint of its numeric value, so renaming an enum member
        /// does not change the encoding, but renumbering one does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"formation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::Beltefen.FormationType formation_type
        {
            get { return _formation_type; }
            set { _formation_type = value; }
        }

        /// <summary>
        /// Uses tag 3, and no member here is mapped to tag 2, so an incoming field 2 is kept only
        /// in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.FormationActor> actors
        {
            get { return _actors; }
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
