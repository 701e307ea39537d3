/*
 * Describes a bag's capacity state as a protobuf message: its 64-bit id, a required is_begin flag,
 * and current and extendable maximum counts for equipment, items and glyphs. The id and the flag
 * are written on every serialization. Each of the six counts is optional and is omitted whenever
 * it is zero, which the attributes mark as its default. Unknown tags from a sender are kept in the
 * extension object and written back out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Beltefen
{
    [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"Bag")]
    public class Bag : global::ProtoBuf.IExtensible
    {
        private ulong _guid;
        private bool _is_begin;
        /// <summary>
        /// These default(int) initialisers match the [DefaultValue] attributes below, so a freshly
        /// made Bag's zero counts produce no bytes at all.
        /// </summary>
        private int _cur_max_equip_count = default(int);
        private int _cur_max_item_count = default(int);
        private int _cur_max_glyph_count = default(int);
        private int _max_extend_item_count = default(int);
        private int _max_extend_equip_count = default(int);
        private int _max_extend_glyph_count = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tags 1 to 8 identify each member on the wire, so they must not be renumbered or reused
        /// once messages are exchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public ulong guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"is_begin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_begin
        {
            get { return _is_begin; }
            set { _is_begin = value; }
        }

        /// <summary>
        /// Counts use varint encoding: a small positive count such as 40 takes one byte for its
        /// value, but any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cur_max_equip_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cur_max_equip_count
        {
            get { return _cur_max_equip_count; }
            set { _cur_max_equip_count = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cur_max_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cur_max_item_count
        {
            get { return _cur_max_item_count; }
            set { _cur_max_item_count = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"cur_max_glyph_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cur_max_glyph_count
        {
            get { return _cur_max_glyph_count; }
            set { _cur_max_glyph_count = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"max_extend_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_extend_item_count
        {
            get { return _max_extend_item_count; }
            set { _max_extend_item_count = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"max_extend_equip_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_extend_equip_count
        {
            get { return _max_extend_equip_count; }
            set { _max_extend_equip_count = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"max_extend_glyph_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int max_extend_glyph_count
        {
            get { return _max_extend_glyph_count; }
            set { _max_extend_glyph_count = value; }
        }

        /// <summary>
        /// The store for unrecognised fields is created lazily, only when createIfMissing is true;
        /// otherwise this can return null while no extension data exists.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}
