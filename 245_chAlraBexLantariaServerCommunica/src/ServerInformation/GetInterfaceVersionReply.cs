using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Defines a reply about the interface version of a LANTARIA server.</summary>
	[ProtoContract]
	public class GetInterfaceVersionReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetInterfaceVersionReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetInterfaceVersionReply"/> class.</summary>
		/// <param name="interfaceVersion">Specifies <see cref="InterfaceVersion"/>.</param>
		public GetInterfaceVersionReply (Version interfaceVersion)
		{
			// The value can be compared with GrpcConstants.SERVER_COMMUNICATION_INTERFACE_VERSION
			// to check compatibility.
			InterfaceVersion	=	interfaceVersion;
		}
		#endregion



		#region properties

		/// <summary>Gets the interface version.</summary>
		[ProtoMember (1)]
		public Version InterfaceVersion
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
