using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a request to set current technical log settings.</summary>
	[ProtoContract]
	public class SetTechnicalLogSettingsRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so TechnicalLogSettings may be null
		/// on a received request.
		/// </summary>
		private SetTechnicalLogSettingsRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="SetTechnicalLogSettingsRequest"/> class.</summary>
		/// <param name="technicalLogSettings">Specifies <see cref="TechnicalLogSettings"/>.</param>
		public SetTechnicalLogSettingsRequest (TechnicalLogSettings technicalLogSettings)
		{
			// Null is rejected only when the request is built in code.
			TechnicalLogSettings	=	technicalLogSettings ?? throw new ArgumentNullException (global::StringTable.Get(5702));
		}
		#endregion

		#region properties

		/// <summary>Gets the technical log settings.</summary>
		[ProtoMember (1)]
		public TechnicalLogSettings TechnicalLogSettings
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
