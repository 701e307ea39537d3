namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HoursArenaCompetition")]
    public class HoursArenaCompetition : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<global::Beltefen.HoursArenaOpponentPlayer> _competitions = new global::System.Collections.Generic.List<global::Beltefen.HoursArenaOpponentPlayer>();
        private int _win_times;
        private int _pvp_refreshtime;
        private int _pvp_challengetimes;
        public HoursArenaCompetition() { }

        /// <summary>
        /// A repeated sub-message at tag 1. An empty list emits nothing, and decoding adds entries
        /// to this never-null list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"competitions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.HoursArenaOpponentPlayer> competitions
        {
            get { return _competitions; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"win_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_times
        {
            get { return _win_times; }
            set { _win_times = value; }
        }

        /// <summary>
        /// A plain varint at tag 3 whose unit the code does not define. A value of 200 takes 3
        /// bytes with its key, and a negative value takes 11.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"pvp_refreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvp_refreshtime
        {
            get { return _pvp_refreshtime; }
            set { _pvp_refreshtime = value; }
        }

        /// <summary>
        /// Tag 4 varint. The code puts no range on this count, so validating it is left to the
        /// callers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"pvp_challengetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvp_challengetimes
        {
            get { return _pvp_challengetimes; }
            set { _pvp_challengetimes = value; }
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
