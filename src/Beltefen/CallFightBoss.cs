/*
 * An empty protobuf-net message with no fields, so it encodes to zero bytes unless it carries
 * unknown fields kept in its extension object.
 */
using System;
using ProtoBuf;

namespace Beltefen{
	[global::ProtoBuf.ProtoContractAttribute(Name = @"CallFightBoss")]
	[global::System.Serializable]
	public class CallFightBoss : IExtensible{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing){ 
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
		}
	}
}
