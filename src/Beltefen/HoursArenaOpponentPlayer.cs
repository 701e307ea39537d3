namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HoursArenaOpponentPlayer")]
    public class HoursArenaOpponentPlayer : global::ProtoBuf.IExtensible
    {
        private ulong _player_guid;
        private readonly global::System.Collections.Generic.List<int> _actor_profession = new global::System.Collections.Generic.List<int>();
        private string _name;
        private int _fight_value;
        private int _win;
        public HoursArenaOpponentPlayer() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"player_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong player_guid
        {
            get { return _player_guid; }
            set { _player_guid = value; }
        }

        /// <summary>
        /// An unpacked repeated int at tag 2: [1, 2, 3] takes 6 bytes. It holds plain ints rather
        /// than the Class enum that ArenaActor uses, so no enum mapping is applied here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"actor_profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> actor_profession
        {
            get { return _actor_profession; }
        }

        /// <summary>
        /// A length-delimited UTF-8 string; its byte length, not its character count, sets the size
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"fight_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight_value
        {
            get { return _fight_value; }
            set { _fight_value = value; }
        }

        /// <summary>
        /// A varint at tag 5 with no range enforced by this code. A value of 0 is still written,
        /// because the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win
        {
            get { return _win; }
            set { _win = value; }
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
