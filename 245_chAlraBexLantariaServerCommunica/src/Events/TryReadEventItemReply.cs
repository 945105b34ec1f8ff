/*
 * Reply for one read attempt: a boolean under tag 1 says whether an event was read and tag 2 holds
 * the item, which the constructor accepts as null in either case.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class TryReadEventItemReply
	{
		[ProtoMember(1)]
		public Boolean HasEvent { get; private set; }

		[ProtoMember(2)]
		public ILantariaEventItem Item { get; private set; }

		private TryReadEventItemReply() { }

		public TryReadEventItemReply(bool hasEvent, ILantariaEventItem item)
		{
			this.HasEvent = hasEvent;
			this.Item = item;	
		}

	}
}
