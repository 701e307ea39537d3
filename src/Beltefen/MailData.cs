namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MailData")]
    public class MailData : global::ProtoBuf.IExtensible
    {
        private ulong _mailid;
        private ulong _starttime;
        private ulong _mail_ownerid;
        private ulong _mail_fromid;
        private string _mail_fromname;
        private string _mail_title;
        private string _mail_content;
        private readonly global::System.Collections.Generic.List<global::Beltefen.ItemHelper> _items = new global::System.Collections.Generic.List<global::Beltefen.ItemHelper>();
        public MailData() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mailid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong mailid
        {
            get { return _mailid; }
            set { _mailid = value; }
        }

        /// <summary>
        /// Encoded as fixed64, so it always takes 9 bytes. The code attaches no unit or epoch to
        /// this value, so producer and consumer must agree on one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"starttime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"mail_ownerid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong mail_ownerid
        {
            get { return _mail_ownerid; }
            set { _mail_ownerid = value; }
        }

        /// <summary>
        /// Another fixed64 id, written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"mail_fromid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong mail_fromid
        {
            get { return _mail_fromid; }
            set { _mail_fromid = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"mail_fromname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mail_fromname
        {
            get { return _mail_fromname; }
            set { _mail_fromname = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"mail_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mail_title
        {
            get { return _mail_title; }
            set { _mail_title = value; }
        }

        /// <summary>
        /// The content string is length-delimited, so a 200-byte UTF-8 body costs 1 key byte, 2
        /// length bytes and 200 data bytes: 203 in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"mail_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mail_content
        {
            get { return _mail_content; }
            set { _mail_content = value; }
        }

        /// <summary>
        /// Each ItemHelper is written as its own tag-8 sub-message. A mail with no items emits no
        /// tag-8 entries, and decoding appends items to the never-null list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.ItemHelper> items
        {
            get { return _items; }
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
