/*
 * Defines one arena actor as a protobuf message through protobuf-net attributes: a fixed 64-bit
 * guid, a level, a profession and a repeated list of equipment integers. ArenaActors nests these,
 * and incoming fields with unknown tags are kept in the extension object, so a read-then-write
 * round trip does not lose them.
 */
namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaActor")]
    public class ArenaActor : global::ProtoBuf.IExtensible
    {
        private ulong _actor_guid;
        private readonly global::System.Collections.Generic.List<int> _equipments = new global::System.Collections.Generic.List<int>();
        private int _level;
        private global::Beltefen.Class _profession;
        public ArenaActor() { }

        /// <summary>
        /// FixedSize writes the guid as fixed64, so it always costs 9 bytes (a 1-byte key plus 8)
        /// whatever its value, and IsRequired makes it be written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong actor_guid
        {
            get { return _actor_guid; }
            set { _actor_guid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::Beltefen.Class profession
        {
            get { return _profession; }
            set { _profession = value; }
        }

        /// <summary>
        /// The list is not packed, so each entry gets its own tag-4 key: [10, 20, 30] takes 6
        /// bytes. The getter-only list is never null, and decoding adds to it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"equipments", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> equipments
        {
            get { return _equipments; }
        }

        #region Implementation of IExtensible

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this to store or read unknown fields; the holder in extensionObject
        /// is created only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
