/*
 * Request carrying a sequence of ILantariaEventItem values to update under tag 1; the public
 * constructor refuses null, while the private one used by protobuf-net skips that check.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class UpdateEventItemsRequest
	{
		[ProtoMember(1)]
		public IEnumerable<ILantariaEventItem> EventItems { get; private set; }

		private UpdateEventItemsRequest() { }

		public UpdateEventItemsRequest(IEnumerable<ILantariaEventItem> eventItems)
		{
			this.EventItems = eventItems ?? throw new ArgumentNullException(nameof(eventItems));	
		}

	}
}
