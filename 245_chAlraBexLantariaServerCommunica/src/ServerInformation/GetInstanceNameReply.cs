using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Defines a reply about the instance name of a LANTARIA server.</summary>
	[ProtoContract]
	public class GetInstanceNameReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private GetInstanceNameReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetInstanceNameReply"/> class.</summary>
		/// <param name="instanceName">Specifies <see cref="InstanceName"/>.</param>
		public GetInstanceNameReply (string instanceName)
		{
			// The name is not checked, so null passes through unchanged.
			InstanceName		=	instanceName;
		}
		#endregion


		#region properties

		/// <summary>Gets the instance name of a server.</summary>
		[ProtoMember (1)]
		public string InstanceName
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
