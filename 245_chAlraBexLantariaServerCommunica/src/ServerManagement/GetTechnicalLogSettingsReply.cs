using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Represents a reply about the current technical log settings.</summary>
	[ProtoContract]
	public class GetTechnicalLogSettingsReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetTechnicalLogSettingsReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetTechnicalLogSettingsReply"/> class.</summary>
		/// <param name="technicalLogSettings">
		/// Specifies the current <see cref="TechnicalLogSettings"/>.
		/// </param>
		public GetTechnicalLogSettingsReply (TechnicalLogSettings technicalLogSettings)
		{
			// No null check is made here, unlike SetTechnicalLogSettingsRequest, which rejects
			// null.
			TechnicalLogSettings	=	technicalLogSettings;
		}
		#endregion

		#region properties

		/// <summary>Specifies the current technical log settings.</summary>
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
