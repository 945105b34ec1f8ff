using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Defines a request to stop a component.</summary>
	[ProtoContract]
	public class StopComponentRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the request through this constructor, so it must not be
		/// removed.
		/// </summary>
		private StopComponentRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="StopComponentRequest"/> class.</summary>
		/// <param name="componentIdentifier">Specifies <see cref="ComponentIdentifier"/>.</param>
		public StopComponentRequest (ComponentIdentifier componentIdentifier)
		{
			// Unlike StartComponentRequest, this constructor does not reject a null identifier.
			ComponentIdentifier	=	componentIdentifier;
		}
		#endregion


		#region properties

		/// <summary>Gets the server component id.</summary>
		[ProtoMember (1)]
		public ComponentIdentifier ComponentIdentifier
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
