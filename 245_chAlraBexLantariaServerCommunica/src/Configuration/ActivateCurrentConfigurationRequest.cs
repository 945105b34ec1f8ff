/*
 * Request carrying an operation Guid under tag 1 and a client Guid under tag 2; the same client
 * Guid field appears in the write-lock, save and revert requests of this namespace.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class ActivateCurrentConfigurationRequest
	{
		[ProtoMember(1)]
		public Guid OperationId { get; private set; }

		[ProtoMember(2)]
		public Guid ClientIdentifier { get; private set; }

		private ActivateCurrentConfigurationRequest() { }

		public ActivateCurrentConfigurationRequest(Guid operationId, Guid clientIdentifier)
		{
			this.OperationId = operationId;
			this.ClientIdentifier = clientIdentifier;	
		}
	}
}
