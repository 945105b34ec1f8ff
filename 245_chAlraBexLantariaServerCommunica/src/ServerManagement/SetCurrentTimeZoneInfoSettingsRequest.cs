using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a request to set current time zone info settings.</summary>
	[ProtoContract]
	public class SetCurrentTimeZoneInfoSettingsRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so a received request may carry null
		/// settings.
		/// </summary>
		private SetCurrentTimeZoneInfoSettingsRequest ()
		{
		}
		#endregion

		/// <summary>Initializes a new instance of the <see cref="SetCurrentTimeZoneInfoSettingsRequest"/> class.</summary>
		/// <param name="timeZoneInfoSettings">Specifies the new current <see cref="TimeZoneInfoSettings"/>.</param>
		public SetCurrentTimeZoneInfoSettingsRequest (TimeZoneInfoSettings timeZoneInfoSettings)
		{
			// Null settings are rejected when the request is built in code.
			TimeZoneInfoSettings	=	timeZoneInfoSettings ?? throw new ArgumentNullException (global::StringTable.Get(5661));
		}

		#region properties

		/// <summary>Gets the current time zone info settings.</summary>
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
