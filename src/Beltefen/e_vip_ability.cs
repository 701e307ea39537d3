/*
 * Defines the VIP ability codes that protobuf-net serializes by number, so each member's Value in
 * its ProtoEnum attribute is the wire value and must stay equal to the C# constant beside it.
 * Changing a number would make data that was already serialized read back as a different ability.
 * The numbers run without gaps from 0 to 23, written in a mix of decimal and hex.
 */
namespace Beltefen
{
    using ProtoBuf;

    /// <summary>
    /// protobuf-net uses the contract name e_vip_ability for this enum, so renaming the C# type
    /// does not change it.
    /// </summary>
    [ProtoContract(Name="e_vip_ability")]
    public enum e_vip_ability
    {
        /// <summary>
        /// Zero is default(e_vip_ability) in C#, so a field of this type that is never set reads as
        /// e_default.
        /// </summary>
        [ProtoEnum(Name="e_default", Value=0)]
        e_default = 0,
        [ProtoEnum(Name="e_crystal_to_coin_add", Value=1)]
        e_crystal_to_coin_add = 1,
        [ProtoEnum(Name="e_item_bag_add", Value=2)]
        e_item_bag_add = 2,
        [ProtoEnum(Name="e_produce_equip_add", Value=3)]
        e_produce_equip_add = 3,
        [ProtoEnum(Name="e_produce_speed_add", Value=4)]
        e_produce_speed_add = 4,
        [ProtoEnum(Name="e_gather_speed_add", Value=5)]
        e_gather_speed_add = 5,
        [ProtoEnum(Name="e_cow_farm_count_add", Value=6)]
        e_cow_farm_count_add = 6,
        [ProtoEnum(Name="e_rainbow_farm_count_add", Value=7)]
        e_rainbow_farm_count_add = 7,
        [ProtoEnum(Name="e_babel_count_add", Value=8)]
        e_babel_count_add = 8,
        [ProtoEnum(Name="e_off_line_time_add", Value=9)]
        e_off_line_time_add = 9,
        [ProtoEnum(Name="e_mg_add", Value=10)]
        e_mg_add = 10,
        [ProtoEnum(Name="e_mf_add", Value=11)]
        e_mf_add = 11,
        [ProtoEnum(Name="e_alatar_time_add", Value=12)]
        e_alatar_time_add = 12,
        [ProtoEnum(Name="e_basic_market_refresh_count_add", Value=13)]
        e_basic_market_refresh_count_add = 13,
        [ProtoEnum(Name="e_gamble_market_refresh_count_add", Value=14)]
        e_gamble_market_refresh_count_add = 14,
        [ProtoEnum(Name="e_secret_market_refresh_count_add", Value=15)]
        e_secret_market_refresh_count_add = 15,
        /// <summary>
        /// From here the values are written in hex: 0x10 to 0x13 are 16 to 19, then 20 is written
        /// in decimal.
        /// </summary>
        [ProtoEnum(Name="e_fast_produce_equip_times_add", Value=0x10)]
        e_fast_produce_equip_times_add = 0x10,
        [ProtoEnum(Name="e_fast_produce_potion_times_add", Value=0x11)]
        e_fast_produce_potion_times_add = 0x11,
        [ProtoEnum(Name="e_pvp_times_add", Value=0x12)]
        e_pvp_times_add = 0x12,
        [ProtoEnum(Name="e_farmal_count_add", Value=0x13)]
        e_farmal_count_add = 0x13,
        [ProtoEnum(Name="e_vip_git", Value=20)]
        e_vip_git = 20,
        [ProtoEnum(Name="e_nice_head_icon", Value=0x15)]
        e_nice_head_icon = 0x15,
        [ProtoEnum(Name="e_nice_fly", Value=0x16)]
        e_nice_fly = 0x16,
        /// <summary>
        /// At 0x17, which is 23, this is one above the highest other member, e_nice_fly at 22.
        /// </summary>
        [ProtoEnum(Name="e_ability_max", Value=0x17)]
        e_ability_max = 0x17
    }
}
