using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Represents a reply about the informal version of a LANTARIA server/client.</summary>
	[ProtoContract]
	public class GetInformalVersionReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetInformalVersionReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetInformalVersionReply"/> class.</summary>
		/// <param name="informalVersion">Specifies <see cref="InformalVersion"/>.</param>
		public GetInformalVersionReply (string informalVersion)
		{
			// The version string is not checked, so null or any format passes through.
			InformalVersion		=	informalVersion;
		}
		#endregion


		#region properties

		/// <summary>Gets the informal version.</summary>
		[ProtoMember (1)]
		public string InformalVersion
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
