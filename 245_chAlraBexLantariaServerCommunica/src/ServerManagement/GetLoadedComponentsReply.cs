using System.Collections.Generic;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement
{
	/// <summary>Defines a reply that contains a collection of loaded components.</summary>
	[ProtoContract]
	public class GetLoadedComponentsReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this constructor when it deserializes, so it must stay even though it
		/// has no callers.
		/// </summary>
		private GetLoadedComponentsReply ()
		{
		}
		#endregion

		/// <summary>Initializes a new instance of the <see cref="GetLoadedComponentsReply"/> class.</summary>
		/// <param name="loadedComponents">Specifies <see cref="LoadedComponents"/>.</param>
		public GetLoadedComponentsReply (IEnumerable<ComponentIdentifier> loadedComponents)
		{
			// The collection is not checked or copied, so null and empty are both possible.
			LoadedComponents	=	loadedComponents;
		}


		#region properties

		/// <summary>Gets the collection of loaded components.</summary>
		[ProtoMember (1)]
		public IEnumerable<ComponentIdentifier> LoadedComponents
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
