using System;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace NetMulticastDNS.Messages
{
	public sealed class MessageHeaderFlags : ISerializableToStream, IEquatable<MessageHeaderFlags>
	{
		private const int FLAGS_SIZE = 16;

		public bool IsResponse { get; private set; }

		public OperationCode OperationCode { get; private set; }

		public bool IsAuthoritativeAnswer { get; private set; }

		public bool IsTruncated { get; private set; }

		public bool IsRecursionDesired { get; private set; }

		public bool IsRecursionAvailable { get; private set; }

		public ResponseCode ResponseCode { get; private set; }

		public MessageHeaderFlags(bool isResponse, OperationCode operationCode, bool aaFlag, bool tcFlag, bool rdFlag, bool raFlag, ResponseCode responseCode)
		{
			IsResponse = isResponse;
			OperationCode = operationCode;
			IsAuthoritativeAnswer = aaFlag;
			IsTruncated = tcFlag;
			IsRecursionDesired = rdFlag;
			IsRecursionAvailable = raFlag;
			ResponseCode = responseCode;
		}

		public MessageHeaderFlags(OperationCode operationCode, bool queryResponseFlag, bool isTruncated, bool authoritativeAnswer, bool recursionDesired, bool availableRecursion, ResponseCode responseCode)
			: this(queryResponseFlag, operationCode, authoritativeAnswer, isTruncated, recursionDesired, availableRecursion, responseCode)
		{
		}

		public MessageHeaderFlags(IStreamDeserializer serializer)
		{
			ReadFromStream(serializer);
		}

		public void WriteToStream(IStreamSerializer serializer)
		{
			var bits = new BitField(FLAGS_SIZE);
			bits.SetBit(0, IsResponse);
			SetValue(bits, 1, 4, (int)OperationCode);
			bits.SetBit(5, IsAuthoritativeAnswer);
			bits.SetBit(6, IsTruncated);
			bits.SetBit(7, IsRecursionDesired);
			bits.SetBit(8, IsRecursionAvailable);
			SetValue(bits, 12, 4, (int)ResponseCode);
			serializer.Write(bits.GetBytes());
		}

		public void ReadFromStream(IStreamDeserializer serializer)
		{
			var bits = new BitField(serializer.ReadBytes(FLAGS_SIZE / 8));
			IsResponse = bits.GetBit(0);
			OperationCode = (OperationCode)bits.GetValue(1, 4);
			IsAuthoritativeAnswer = bits.GetBit(5);
			IsTruncated = bits.GetBit(6);
			IsRecursionDesired = bits.GetBit(7);
			IsRecursionAvailable = bits.GetBit(8);
			ResponseCode = (ResponseCode)bits.GetValue(12, 4);
		}

		public ushort GetDataSize(ISerializationSize serializer)
		{
			return serializer.GetDataSizeOf((ushort)0);
		}

		public bool Equals(MessageHeaderFlags other)
		{
			if (other == null)
				return false;

			return IsResponse == other.IsResponse && OperationCode == other.OperationCode && IsAuthoritativeAnswer == other.IsAuthoritativeAnswer && IsTruncated == other.IsTruncated && IsRecursionDesired == other.IsRecursionDesired && IsRecursionAvailable == other.IsRecursionAvailable && ResponseCode == other.ResponseCode;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as MessageHeaderFlags);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = IsResponse.GetHashCode();
				hash = (hash * 397) ^ (int)OperationCode;
				hash = (hash * 397) ^ IsAuthoritativeAnswer.GetHashCode();
				hash = (hash * 397) ^ IsTruncated.GetHashCode();
				hash = (hash * 397) ^ IsRecursionDesired.GetHashCode();
				hash = (hash * 397) ^ IsRecursionAvailable.GetHashCode();
				hash = (hash * 397) ^ (int)ResponseCode;
				return hash;
			}
		}

		public override string ToString()
		{
			return $"{(IsResponse ? "Response" : "Query")} {OperationCode} AA={IsAuthoritativeAnswer} TC={IsTruncated} RD={IsRecursionDesired} RA={IsRecursionAvailable} {ResponseCode}";
		}

		private static void SetValue(BitField bits, int offset, int length, int value)
		{
			for (int i = 0; i < length; i++)
			{
				bits.SetBit(offset + i, ((value >> (length - 1 - i)) & 1) == 1);
			}
		}
	}
}
