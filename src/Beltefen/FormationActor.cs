namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationActor")]
    public class FormationActor : global::ProtoBuf.IExtensible
    {
        private ulong _actor_guid;
        private readonly global::System.Collections.Generic.List<int> _skillids = new global::System.Collections.Generic.List<int>();
        private int _equipbuild;
        public FormationActor() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong actor_guid
        {
            get { return _actor_guid; }
            set { _actor_guid = value; }
        }

        /// <summary>
        /// The serializer writes fields in tag order, so equipbuild (tag 2) goes out before
        /// skillids (tag 3), whatever the order in which the fields are declared.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"equipbuild", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipbuild
        {
            get { return _equipbuild; }
            set { _equipbuild = value; }
        }

        /// <summary>
        /// An unpacked repeated varint: three skill ids below 128 take 6 bytes. An empty list
        /// writes nothing, and decoding appends to the existing list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"skillids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> skillids
        {
            get { return _skillids; }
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
