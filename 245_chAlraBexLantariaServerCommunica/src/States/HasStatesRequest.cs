using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to check if <see cref="Filter"/> has state items.</summary>
	[ProtoContract]
	public class HasStatesRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so a received Filter may be null.
		/// </summary>
		private HasStatesRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="HasStatesRequest"/> class.</summary>
		/// <param name="filter">Specifies <see cref="Filter"/>.</param>
		public HasStatesRequest (StatesFilter filter)
		{
			// The null check runs only on construction from code.
			Filter		=	filter ?? throw new ArgumentNullException (global::StringTable.Get(5850));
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
