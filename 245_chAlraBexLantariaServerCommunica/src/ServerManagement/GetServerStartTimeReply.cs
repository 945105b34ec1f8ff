using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a reply of the current server start time.</summary>
	[ProtoContract]
	public class GetServerStartTimeReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private GetServerStartTimeReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetServerStartTimeReply"/> class.</summary>
		/// <param name="serverStartTime">Specifies <see cref="ServerStartTime"/>.</param>
		public GetServerStartTimeReply (DateTime serverStartTime)
		{
			// The DateTime is passed on as given, so its Kind decides how the receiver reads the
			// time.
			ServerStartTime		=	serverStartTime;
		}
		#endregion



		#region properties

		/// <summary>Gets the current server start time.</summary>
		[ProtoMember (1)]
		public DateTime ServerStartTime
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
