/*
 * Request starting a copy job with its options (tag 1), a sequence of header lines (tag 2) and a
 * request Guid (tag 3); only the options are required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement
{
	[ProtoContract]
	public class RunCopyRequest
	{
		[ProtoMember(1)]
		public CopyDataManagementJobOptions Options { get; private set; }

		[ProtoMember(2)]
		public IEnumerable<string> HeaderLines { get; private set; }

		[ProtoMember(3)]
		public Guid RequestId { get; private set; }

		private RunCopyRequest() { }

		public RunCopyRequest(CopyDataManagementJobOptions options, IEnumerable<string> headerLines, Guid requestId)
		{
			this.Options = options ?? throw new ArgumentNullException(nameof(options));
			// Header lines are optional: null is stored as is, and an empty sequence is also sent
			// as no field.
			this.HeaderLines = headerLines;
			this.RequestId = requestId;
		}

	}
}
