/*
 * Request carrying the client Guid under tag 1 when releasing the write lock; it has the same
 * layout as AcquireWriteLockRequest.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class ReleaseWriteLockRequest
	{
		[ProtoMember(1)]
		public Guid ClientIdentifier { get; private set; }

		private ReleaseWriteLockRequest() { }

		public ReleaseWriteLockRequest(Guid clientIdentifier)
		{
			this.ClientIdentifier = clientIdentifier;
		}
	}
}
