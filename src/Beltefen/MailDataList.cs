namespace Beltefen
{
    #region friendly name accessors

    #endregion

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MailDataList")]
    public class MailDataList : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<global::Beltefen.MailData> _mails = new global::System.Collections.Generic.List<global::Beltefen.MailData>();
        public MailDataList() { }

        /// <summary>
        /// List order is preserved through encoding. Decoding into a reused instance appends to any
        /// mails already in the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Beltefen.MailData> mails
        {
            get { return _mails; }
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
