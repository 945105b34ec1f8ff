using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a reply about current time zone settings.</summary>
	[ProtoContract]
	public class GetCurrentTimeZoneInfoSettingsReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetCurrentTimeZoneInfoSettingsReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetCurrentTimeZoneInfoSettingsReply"/> class.</summary>
		/// <param name="timeZoneInfoSettings">Specifies current <see cref="TimeZoneInfoSettings"/>.</param>
		public GetCurrentTimeZoneInfoSettingsReply (TimeZoneInfoSettings timeZoneInfoSettings)
		{
			// The settings are not checked for null, unlike the matching set request, which
			// rejects null.
			TimeZoneInfoSettings	=	timeZoneInfoSettings;
		}
		#endregion



		#region properties

		/// <summary>Gets the current time zone settings.</summary>
		[ProtoMember (1)]
		public TimeZoneInfoSettings TimeZoneInfoSettings
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
