using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference
{
    /// <summary>
    /// Providing project reference to a server.
    /// </summary>
    public partial class ServerProjectReference : ProjectReference, IEquatable<ServerProjectReference>, IComparable<ServerProjectReference>
    {
        #region Properties implementation of IPersistanceManaged

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Properties implementation of IPersistanceManaged

        #region Properties

        /// <summary>
        /// Data interface identifier for the server connection.
        /// </summary>
        public IDataInterfaceIdentifier ServerDataInterfaceIdentifier { get; set; }

        /// <summary>
        /// Name of the server.
        /// </summary>
        public String ServerName { get; set; }

        /// <summary>
        /// Id of the server.
        /// </summary>
        public Guid ServerId { get; set; }

        #endregion Properties


        #region Constructors

        /// <summary>
        /// Creates a reference to the given server.
        /// </summary>
        public ServerProjectReference(IDataInterfaceIdentifier serverDataInterfaceIdentifier, String serverName, Guid serverId)
        {
            // The values are stored as given, without checks, so null for the identifier or name
            // is accepted.
            ServerDataInterfaceIdentifier = serverDataInterfaceIdentifier;
            ServerName = serverName;
            ServerId = serverId;
        }

        /// <summary>
        /// Constructor add ONLY for the persistence definition.
        /// </summary>
        private ServerProjectReference()
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        ///   Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">
        ///   An object to compare with this object.
        /// </param>
        /// <returns>
        ///   true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(ServerProjectReference other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Equality rests on ServerId alone. Two references to the same server id are equal
            // even when their name or data interface identifier differ. This must stay in step
            // with GetHashCode.
            return Equals(ServerId, other.ServerId);
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes,
        /// follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="other">
        /// An object to compare with this instance.
        /// </param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return
        /// value has these meanings: Value Meaning Less than zero This instance precedes <paramref name="other" /> in the sort
        /// order. Zero This instance occurs in the same position in the sort order as <paramref name="other" />. Greater than
        /// zero This instance follows <paramref name="other" /> in the sort order.
        /// </returns>
        public int CompareTo(ServerProjectReference other)
        {
            // Ordering uses LastUsed first, so the smaller LastUsed value sorts first; equal
            // LastUsed values are then ordered by ServerId. Two equal references can still sort
            // apart. other must not be null.
            int result = LastUsed.CompareTo(other.LastUsed);
            if (result != 0)
            {
                return result;
            }
            return ServerId.CompareTo(other.ServerId);
        }

        /// <summary>
        ///   Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">
        ///   The <see cref="System.Object" /> to compare with this instance.
        /// </param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise,
        ///   <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj)
        {
            if (obj is null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type must match, so an instance of a derived type with the same ServerId
            // is not equal. Without this check the two Equals overloads could disagree.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((ServerProjectReference)obj);
        }


        /// <summary>
        ///   Gets the hash code based on the server id.
        /// </summary>
        /// <returns>
        ///   A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // This uses the same field as Equals so that equal references hash alike. ServerId has
            // a public setter, so changing it while the instance is a key in a hash set or
            // dictionary makes that entry unreachable.
            return ServerId.GetHashCode();
        }

        #endregion Methods
    }
}
