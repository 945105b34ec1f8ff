using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation
{
	/// <summary>Represents a reply about the time zone info of the server.</summary>
	[ProtoContract]
	public class GetTimeZoneInfoReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private GetTimeZoneInfoReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetTimeZoneInfoReply"/> class.</summary>
		/// <param name="timeZoneInfo">Specifies the <see cref="TimeZoneInfo"/>.</param>
		public GetTimeZoneInfoReply (TimeZoneInfo timeZoneInfo)
		{
			TimeZoneInfo		=	timeZoneInfo;
		}
		#endregion

		
		#region properties

		/// <summary>Specifies the time zone info.</summary>
		[ProtoMember (1)]
		public TimeZoneInfo TimeZoneInfo
		{
			// TimeZoneInfo needs serialization support in protobuf-net for this member to be sent.
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
