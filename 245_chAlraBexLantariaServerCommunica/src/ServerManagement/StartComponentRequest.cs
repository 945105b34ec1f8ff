using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Defines a request to start a component.</summary>
	[ProtoContract]
	public class StartComponentRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the request, so it must remain.
		/// </summary>
		private StartComponentRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="StartComponentRequest"/> class.</summary>
		/// <param name="componentIdentifier">Specifies <see cref="ComponentIdentifier"/>.</param>
		public StartComponentRequest (ComponentIdentifier componentIdentifier)
		{
			// A null identifier is rejected here.
			ComponentIdentifier	=	componentIdentifier ?? throw new ArgumentNullException (global::StringTable.Get(5674));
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
