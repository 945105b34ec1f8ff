using System.Collections.Generic;
using System.Linq;
using Lantaria.Discovery.Bonjour.DataModel.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace NetMulticastDNS.Messages
{
	public class Message : ISerializableToStream
	{
		public MessageHeader Header { get; private set; }

		public IEnumerable<Question> Questions { get; private set; }

		public IEnumerable<IResource> Answers { get; private set; }

		public IEnumerable<IResource> NameServers { get; private set; }

		public IEnumerable<IResource> AdditionalRecords { get; private set; }

		public Message(MessageHeader header, IEnumerable<Question> questions, IEnumerable<IResource> answers, IEnumerable<IResource> nameServers, IEnumerable<IResource> additionalRecords)
		{
			Header = header;
			Questions = questions.ToList();
			Answers = answers.ToList();
			NameServers = nameServers.ToList();
			AdditionalRecords = additionalRecords.ToList();
		}

		public Message(MessageHeader header, IEnumerable<Question> questions)
			: this(header, questions, new List<IResource>(), new List<IResource>(), new List<IResource>())
		{
		}

		public Message(IStreamDeserializer serializer)
		{
			ReadFromStream(serializer);
		}

		public bool IsProbePacket()
		{
			return !Header.Flags.IsResponse && Questions.Any() && NameServers.Any();
		}

		public void WriteToStream(IStreamSerializer serializer)
		{
			new MessageHeader(Header.MessageId, Header.Flags, (ushort)Questions.Count(), (ushort)Answers.Count(), (ushort)NameServers.Count(), (ushort)AdditionalRecords.Count()).WriteToStream(serializer);
			foreach (var question in Questions)
			{
				question.WriteToStream(serializer);
			}
			foreach (var resource in Answers.Concat(NameServers).Concat(AdditionalRecords))
			{
				resource.WriteToStream(serializer);
			}
		}

		public void ReadFromStream(IStreamDeserializer serializer)
		{
			Header = new MessageHeader(serializer);
			var questions = new List<Question>();
			for (int i = 0; i < Header.NumberOfQuestions; i++)
			{
				questions.Add(new Question(serializer));
			}
			Questions = questions;
			Answers = ReadResources(serializer, Header.NumberOfAnswers);
			NameServers = ReadResources(serializer, Header.NumberOfAuthorities);
			AdditionalRecords = ReadResources(serializer, Header.NumberOfAdditionals);
		}

		public ushort GetDataSize(ISerializationSize serializer)
		{
			return (ushort)(Header.GetDataSize(serializer) + Questions.Sum(q => q.GetDataSize(serializer)) + Answers.Concat(NameServers).Concat(AdditionalRecords).Sum(r => r.GetDataSize(serializer)));
		}

		public override string ToString()
		{
			return $"{Header}: {string.Join(", ", Questions.Select(q => q.Name + " " + q.InternetClassType))} | {string.Join(", ", Answers.Concat(NameServers).Concat(AdditionalRecords).Select(r => r.Name + " " + r.InternetClassType))}";
		}

		private static List<IResource> ReadResources(IStreamDeserializer serializer, ushort count)
		{
			var resources = new List<IResource>();
			for (int i = 0; i < count; i++)
			{
				var resource = ResourceGeneration.GenerateResource(serializer);
				if (resource == null)
				{
					serializer.ReadBytes(serializer.ReadUShort());
				}
				else
				{
					resources.Add(resource);
				}
			}
			return resources;
		}
	}
}
