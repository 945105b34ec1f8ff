/*
 * Reply carrying event entity identifiers as a sequence of ILantariaEventEntityIdentifier under
 * tag 1; the sequence is stored as passed and may arrive null when empty.
 */
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class GetLiveIdentifiersReply
	{
		[ProtoMember(1)]
		public IEnumerable<ILantariaEventEntityIdentifier> Identifiers { get; private set; }

		private GetLiveIdentifiersReply() { }

		public GetLiveIdentifiersReply(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
		{
			this.Identifiers = identifiers;
		}

	}
}
