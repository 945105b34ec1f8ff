/*
 * Reply carrying under tag 1 the Guid of the opened reader, the same name and type that
 * TryReadEventItemRequest carries.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class OpenReaderReply
	{
		[ProtoMember(1)]
		public Guid ReaderId { get; private set; }

		private OpenReaderReply() { }

		public OpenReaderReply(Guid readerId)
		{
			this.ReaderId = readerId;
		}

	}
}
