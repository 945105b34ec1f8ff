using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	/// <summary>
	/// Base implementation of <see cref="INetworkNode"/>
	/// Should not be used directly, instead a derived class should be used
	/// </summary>
	public abstract class NetworkNode : INetworkNode
	{
		#region Public properties

		/// <summary>
		/// Networknode name
		/// </summary>
		public abstract string NodeName { get; }


		/// <summary>
		/// Networknode serial number
		/// </summary>
		public abstract string SerialNumber { get; }


		/// <summary>
		/// Networknode identifier
		/// </summary>
		public abstract INetworkNodeIdentifier Identifier { get; }


		/// <summary>
		/// Available network node services
		/// Each time a new service is added or removed, event ServiceAvailabilityChanged
		/// </summary>
		public abstract IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

		#endregion


		/// <summary>
		/// Adds a service to the Available network node service collection
		/// </summary>
		/// <param name="service">Service to add</param>
		public abstract void AddService(INetworkService service);


		/// <summary>
		/// Removes a service from the Available network node service collection
		/// </summary>
		/// <param name="service">Service to remove</param>
		public abstract void RemoveService(INetworkService service);


		/// <summary>
		/// Is triggered every time a service is added or removed from the collection
		/// </summary>
		public event EventHandler ServiceAvailabilityChanged;


        #region Implementation of IEquatable<INetworkNode>

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <returns>true if the current object is equal to the <paramref name="other">other</paramref> parameter; otherwise, false.</returns>
        /// <param name="other">An object to compare with this object.</param>
        public virtual bool Equals(INetworkNode? other)
        {
			// Nodes are equal when their serial numbers are equal. Two null serial numbers also
			// count as equal, and a null other compares against null.
			return Equals(SerialNumber, other?.SerialNumber);
		}

        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(object? obj) => (obj is null || obj is INetworkNode) && Equals((INetworkNode?) obj);

		/// <summary>Serves as the default hash function.</summary>
		/// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
	        // A constant hash keeps hashing consistent with serial-number equality, but every node
	        // falls into the same hash bucket.
	        return 0;
        }

		#endregion

		
		/// <summary>
		/// Triggers the ServiceAvailabilityChanged Event
		/// </summary>
		protected void InvokeServiceAvailabilityChanged()
        {
            // Copying the delegate first means a handler removed on another thread cannot cause a
            // null invoke.
            var handler = ServiceAvailabilityChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }
    }
}
