/*
 * Reply stating with one boolean under tag 1 whether the write lock was released, the counterpart
 * of AcquireWriteLockReply.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class ReleaseWriteLockReply
	{
		[ProtoMember(1)]
		public Boolean ReleasedSuccessfully { get; private set; }

		private ReleaseWriteLockReply() { }

		public ReleaseWriteLockReply(Boolean releasedSuccessfully)
		{
			this.ReleasedSuccessfully = releasedSuccessfully;
		}
	}
}
