using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace NetMulticastDNS.Messages
{
	public sealed class MessageHeader : ISerializableToStream
	{
		public MessageId MessageId { get; private set; }

		public MessageHeaderFlags Flags { get; private set; }

		public ushort NumberOfQuestions { get; private set; }

		public ushort NumberOfAnswers { get; private set; }

		public ushort NumberOfAuthorities { get; private set; }

		public ushort NumberOfAdditionals { get; private set; }

		public MessageHeader(MessageId messageId, MessageHeaderFlags flags, ushort questions, ushort answers, ushort authorities, ushort additionals)
		{
			MessageId = messageId;
			Flags = flags;
			NumberOfQuestions = questions;
			NumberOfAnswers = answers;
			NumberOfAuthorities = authorities;
			NumberOfAdditionals = additionals;
		}

		public MessageHeader(IStreamDeserializer serializer)
		{
			ReadFromStream(serializer);
		}

		public void WriteToStream(IStreamSerializer serializer)
		{
			MessageId.WriteToStream(serializer);
			Flags.WriteToStream(serializer);
			serializer.Write(NumberOfQuestions);
			serializer.Write(NumberOfAnswers);
			serializer.Write(NumberOfAuthorities);
			serializer.Write(NumberOfAdditionals);
		}

		public void ReadFromStream(IStreamDeserializer serializer)
		{
			MessageId = new MessageId(serializer);
			Flags = new MessageHeaderFlags(serializer);
			NumberOfQuestions = serializer.ReadUShort();
			NumberOfAnswers = serializer.ReadUShort();
			NumberOfAuthorities = serializer.ReadUShort();
			NumberOfAdditionals = serializer.ReadUShort();
		}

		public ushort GetDataSize(ISerializationSize serializer)
		{
			return (ushort)(MessageId.GetDataSize(serializer) + Flags.GetDataSize(serializer) + 4 * serializer.GetDataSizeOf(NumberOfQuestions));
		}

		public override string ToString()
		{
			return $"Id={MessageId} {Flags} QD={NumberOfQuestions} AN={NumberOfAnswers} NS={NumberOfAuthorities} AR={NumberOfAdditionals}";
		}
	}
}
