/*
 * Message carrying a user name and a new password, serialized by protobuf-net under tags 1 and 2;
 * the public constructor throws ArgumentNullException for a null value in either.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights
{
	[ProtoContract]
	public class ChangePasswordRequest
	{
		[ProtoMember(1)]
		public String UserName { get; private set; }

		[ProtoMember(2)]
		public String NewPassword { get; private set; }

		/// <summary>
		/// Parameterless constructor for protobuf-net deserialization; it skips the null checks
		/// below.
		/// </summary>
		private ChangePasswordRequest() { }

		public ChangePasswordRequest(string userName, string newPassword)
		{
			this.UserName = userName ?? throw new ArgumentNullException(nameof(userName));
			this.NewPassword = newPassword ?? throw new ArgumentNullException(nameof(newPassword));
		}
	}
}
