// Replacement for the client's network library (dorvaVik.Network): the wire frame, written and read only here.
//
// Every message travels as one frame on a TCP stream:
//
//   offset 0  uint32, big-endian  L = length of the rest of the frame (the 4 length bytes not counted)
//   offset 4  uint16, big-endian  N = length of the type name in bytes
//   offset 6  N bytes             type name, UTF-8 (NetManager.GetPacketTypeName, e.g. "Beltefen.LoginRequest")
//   offset 6+N  L-2-N bytes       body: protobuf-net serialization of the message
//                                 (ProtoBuf.Serializer.NonGeneric.Serialize / Deserialize(Type, ...)); may be empty
//
// L must be at least 2 + N and at most MaxFrameLength; anything else is a protocol error that
// closes the connection. The receiver resolves the name with NetManager.GetPacketType.

using System;
using System.IO;
using System.Text;

namespace dorvaVik.Network
{
	internal static class Frame
	{
		public const int MaxFrameLength = 16 * 1024 * 1024;

		/// <summary>Builds a complete frame (length prefix included) for msg.</summary>
		public static byte[] Encode(string typeName, object msg)
		{
			byte[] name = Encoding.UTF8.GetBytes(typeName);
			if (name.Length > ushort.MaxValue)
				throw new ArgumentException("type name too long: " + typeName);
			MemoryStream stream = new MemoryStream();
			stream.Write(new byte[6], 0, 6);
			stream.Write(name, 0, name.Length);
			ProtoBuf.Serializer.NonGeneric.Serialize(stream, msg);
			byte[] frame = stream.ToArray();
			int length = frame.Length - 4;
			if (length > MaxFrameLength)
				throw new ArgumentException("message too large: " + length + " bytes");
			frame[0] = (byte)(length >> 24);
			frame[1] = (byte)(length >> 16);
			frame[2] = (byte)(length >> 8);
			frame[3] = (byte)length;
			frame[4] = (byte)(name.Length >> 8);
			frame[5] = (byte)name.Length;
			return frame;
		}

		/// <summary>Reads L from the 4 length bytes and checks its bounds.</summary>
		public static int ReadLength(byte[] head)
		{
			uint length = ((uint)head[0] << 24) | ((uint)head[1] << 16) | ((uint)head[2] << 8) | head[3];
			if (length < 2 || length > MaxFrameLength)
				throw new InvalidDataException("bad frame length " + length);
			return (int)length;
		}

		/// <summary>Splits the rest of a frame (the L bytes) into the type name and the body offset.</summary>
		public static string ReadName(byte[] payload, out int bodyOffset)
		{
			int nameLength = (payload[0] << 8) | payload[1];
			if (2 + nameLength > payload.Length)
				throw new InvalidDataException("bad type name length " + nameLength);
			bodyOffset = 2 + nameLength;
			return Encoding.UTF8.GetString(payload, 2, nameLength);
		}

		/// <summary>Deserializes the body of a frame as type.</summary>
		public static object DecodeBody(Type type, byte[] payload, int bodyOffset)
		{
			MemoryStream stream = new MemoryStream(payload, bodyOffset, payload.Length - bodyOffset, false);
			return ProtoBuf.Serializer.NonGeneric.Deserialize(type, stream);
		}
	}
}
