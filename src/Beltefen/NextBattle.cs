/*
 * Serializable message naming a battle mode alongside six optional nested detail messages, one per
 * property from tag 2 to tag 7. Nothing in the class ties modetype to which detail is set, so
 * callers choose what to fill and protobuf-net encodes every detail that is not null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Beltefen
{
	[ProtoContract(Name="NextBattle"), Serializable]
	public class NextBattle : IExtensible
	{
		private BattleType _modetype;
		private map_push _mappush;
		private babelbattle _babel;
		private pvp_battle _pvp;
		private challenge_boss _boss;
		private cow_farm _cow;
		private rain_bow_farm _rain_bow;
		private IExtension extensionObject;
		/// <summary>
		/// IsRequired makes tag 1 go out even when the enum holds its zero value.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="modetype", DataFormat=DataFormat.TwosComplement)]
		public BattleType modetype
		{
			get
			{
				return this._modetype;
			}
			set
			{
				this._modetype = value;
			}
		}
		/// <summary>
		/// Tags 2 to 7 follow this pattern: with DefaultValue(null) and IsRequired false, the field
		/// is written only when an object is assigned, and a reader that finds it absent leaves the
		/// property null.
		/// </summary>
		[DefaultValue(null), ProtoMember(2, IsRequired=false, Name="mappush", DataFormat=DataFormat.Default)]
		public map_push mappush
		{
			get
			{
				return this._mappush;
			}
			set
			{
				this._mappush = value;
			}
		}
		[DefaultValue(null), ProtoMember(3, IsRequired=false, Name="babel", DataFormat=DataFormat.Default)]
		public babelbattle babel
		{
			get
			{
				return this._babel;
			}
			set
			{
				this._babel = value;
			}
		}
		[ProtoMember(4, IsRequired=false, Name="pvp", DataFormat=DataFormat.Default), DefaultValue(null)]
		public pvp_battle pvp
		{
			get
			{
				return this._pvp;
			}
			set
			{
				this._pvp = value;
			}
		}
		[DefaultValue(null), ProtoMember(5, IsRequired=false, Name="boss", DataFormat=DataFormat.Default)]
		public challenge_boss boss
		{
			get
			{
				return this._boss;
			}
			set
			{
				this._boss = value;
			}
		}
		[DefaultValue(null), ProtoMember(6, IsRequired=false, Name="cow", DataFormat=DataFormat.Default)]
		public cow_farm cow
		{
			get
			{
				return this._cow;
			}
			set
			{
				this._cow = value;
			}
		}
		[ProtoMember(7, IsRequired=false, Name="rain_bow", DataFormat=DataFormat.Default), DefaultValue(null)]
		public rain_bow_farm rain_bow
		{
			get
			{
				return this._rain_bow;
			}
			set
			{
				this._rain_bow = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
