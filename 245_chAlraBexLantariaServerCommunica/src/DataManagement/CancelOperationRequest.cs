/*
 * Request carrying under tag 1 the Guid of the operation to cancel; a field of the same name,
 * RequestId, appears in the copy and purge requests.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement
{
	[ProtoContract]
	public class CancelOperationRequest
	{
		[ProtoMember(1)]
		public Guid RequestId { get; private set; }

		private CancelOperationRequest() { }

		public CancelOperationRequest(Guid requestId)
		{
			this.RequestId = requestId;
		}

	}
}
