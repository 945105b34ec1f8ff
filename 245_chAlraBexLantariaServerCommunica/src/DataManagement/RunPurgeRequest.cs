/*
 * Request starting a purge job, carrying the request Guid under tag 1 and the purge options under
 * tag 2; the tag order is the reverse of RunCopyRequest, and the options must not be null.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement
{
	[ProtoContract]
	public class RunPurgeRequest
	{
		[ProtoMember(1)]
		public Guid RequestId { get; private set; }

		[ProtoMember(2)]
		public PurgeDataManagementJobOptions Options { get; private set; }

		private RunPurgeRequest() { }

		public RunPurgeRequest(Guid requestId, PurgeDataManagementJobOptions options)
		{
			this.RequestId = requestId;
			this.Options = options ?? throw new ArgumentNullException(nameof(options));
		}

	}
}
