using System;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace NetMulticastDNS.Messages
{
	public sealed class MessageId : ISerializableToStream, IEquatable<MessageId>
	{
		public static MessageId MessageIdZero => new MessageId(0);

		public ushort Value { get; private set; }

		public MessageId(ushort value)
		{
			Value = value;
		}

		public MessageId(IStreamDeserializer serializer)
		{
			ReadFromStream(serializer);
		}

		public void WriteToStream(IStreamSerializer serializer)
		{
			serializer.Write(Value);
		}

		public void ReadFromStream(IStreamDeserializer serializer)
		{
			Value = serializer.ReadUShort();
		}

		public ushort GetDataSize(ISerializationSize serializer)
		{
			return serializer.GetDataSizeOf(Value);
		}

		public bool Equals(MessageId other)
		{
			return other != null && Value == other.Value;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as MessageId);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override string ToString()
		{
			return Value.ToString();
		}
	}
}
