using System;
using ch.AlraBex.Lantaria.Settings;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a request to set current reference clock settings.</summary>
	[ProtoContract]
	public class SetReferenceClockSettingsRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this constructor when it deserializes, which bypasses the null check.
		/// </summary>
		private SetReferenceClockSettingsRequest ()
		{
		}
		#endregion

		/// <summary>Initializes a new instance of the <see cref="SetReferenceClockSettingsRequest"/> class.</summary>
		/// <param name="referenceClockSettings">Specifies <see cref="ReferenceClockSettings"/>.</param>
		public SetReferenceClockSettingsRequest (ReferenceClockSettings referenceClockSettings)
		{
			// Null settings throw before the request is complete.
			ReferenceClockSettings	=	referenceClockSettings ?? throw new ArgumentNullException (global::StringTable.Get(5737));
		}

		#region properties

		/// <summary>Gets the reference clock settings.</summary>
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
