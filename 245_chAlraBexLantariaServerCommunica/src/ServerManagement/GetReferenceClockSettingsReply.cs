using ch.AlraBex.Lantaria.Settings;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a reply about current reference clock settings.</summary>
	[ProtoContract]
	public class GetReferenceClockSettingsReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetReferenceClockSettingsReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetReferenceClockSettingsReply"/> class.</summary>
		/// <param name="referenceClockSettings">Specifies the current <see cref="ReferenceClockSettings"/>.</param>
		public GetReferenceClockSettingsReply (ReferenceClockSettings referenceClockSettings)
		{
			// No null check is made here, unlike SetReferenceClockSettingsRequest, which rejects
			// null.
			ReferenceClockSettings	=	referenceClockSettings;
		}
		#endregion

		#region properties

		/// <summary>Specifies the current reference clock settings.</summary>
		[ProtoMember (1)]
		public ReferenceClockSettings ReferenceClockSettings
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
