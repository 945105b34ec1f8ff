/*
 * Request carrying the caller's Guid under tag 1 when asking for the write lock; the constructor
 * does no validation of that Guid.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class AcquireWriteLockRequest
	{
		[ProtoMember(1)]
		public Guid ClientIdentifier { get; private set; }

		private AcquireWriteLockRequest() { }

		public AcquireWriteLockRequest(Guid clientIdentifier)
		{
			this.ClientIdentifier = clientIdentifier;
		}
	}
}
