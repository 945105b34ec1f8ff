/*
 * Reply stating with one boolean under tag 1 whether the requested write lock was obtained; the
 * value is stored unchanged.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class AcquireWriteLockReply
	{
		[ProtoMember(1)]
		public Boolean AcquiredSuccessfully { get; private set; }

		private AcquireWriteLockReply() { }

		public AcquireWriteLockReply(Boolean acquiredSuccessfully)
		{
			this.AcquiredSuccessfully = acquiredSuccessfully;
		}
	}
}
