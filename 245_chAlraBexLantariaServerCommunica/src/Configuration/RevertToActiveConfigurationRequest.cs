/*
 * Request carrying an operation Guid (tag 1) and a client Guid (tag 2), in the same layout as
 * ActivateCurrentConfigurationRequest, so only the message type tells the two apart.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class RevertToActiveConfigurationRequest
	{
		[ProtoMember(1)]
		public Guid OperationId { get; private set; }

		[ProtoMember(2)]
		public Guid ClientIdentifier { get; private set; }

		private RevertToActiveConfigurationRequest() { }

		public RevertToActiveConfigurationRequest(Guid operationId, Guid clientIdentifier)
		{
			this.OperationId = operationId;
			this.ClientIdentifier = clientIdentifier;	
		}
	}
}
