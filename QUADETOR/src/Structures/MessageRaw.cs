/*
 * Raw byte message with no answer check, plus a builder for a four-byte identify request.
 */
using System;

namespace QUADETOR.Structures
{
	public class MessageRaw : Message
	{
		public MessageRaw(byte[] bytes, UInt16 start, UInt16 stop) : base(bytes, start, stop) { }

		public MessageRaw(byte[] bytes) : this(bytes, 0, (UInt16)bytes.Length) { }

		public override bool isAnswer()
		{
			throw new NotSupportedException();
		}

		public static MessageRaw getIdentify(byte address)
		{
			// The last byte is the wrapping sum of the first three.
			byte[] bytes = {address, 0x03, 0x01, (byte)(address + 0x4)};
			return new MessageRaw(bytes);
		}
	}
}
