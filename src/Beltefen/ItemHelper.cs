/*
 * Declares a protobuf-net message pairing an item id with a count, both required varint ints under
 * tags 1 and 2. An extension object keeps unrecognised fields when the message is read and written
 * again.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemHelper")]
      public class ItemHelper : global::ProtoBuf.IExtensible
      {
        public ItemHelper() {}
   
        private int _itemid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemid
        {
          get { return _itemid; }
          set { _itemid = value; }
        }
        private int _itemcount;
        /// <summary>
        /// Nothing here rejects a negative count; such a value encodes as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemcount
        {
          get { return _itemcount; }
          set { _itemcount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
}
