/*
 * Request carrying under tag 1 the reader Guid, as returned in OpenReaderReply, from which one
 * event is to be read.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class TryReadEventItemRequest
	{
		[ProtoMember(1)]
		public Guid ReaderId { get; private set; }

		private TryReadEventItemRequest() { }

		public TryReadEventItemRequest(Guid readerId)
		{
			this.ReaderId = readerId;
		}

	}
}
