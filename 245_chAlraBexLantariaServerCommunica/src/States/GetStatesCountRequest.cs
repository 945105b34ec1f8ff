using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to check how many items are available for the filter <see cref="Filter"/>.</summary>
	[ProtoContract]
	public class GetStatesCountRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so a received Filter may be null.
		/// </summary>
		private GetStatesCountRequest ()
		{
		}
		
		/// <summary>Initializes a new instance of the <see cref="GetStatesCountRequest"/> class.</summary>
		/// <param name="filter">Specifies <see cref="Filter"/>.</param>
		public GetStatesCountRequest (StatesFilter filter)
		{
			// Null is rejected only when the request is built in code.
			Filter		=	filter ?? throw new ArgumentNullException (global::StringTable.Get(5822));
		}
		#endregion


		#region properties

		/// <summary>Gets the filter to get the desired state items.</summary>
		[ProtoMember (1)]
		public StatesFilter Filter
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
