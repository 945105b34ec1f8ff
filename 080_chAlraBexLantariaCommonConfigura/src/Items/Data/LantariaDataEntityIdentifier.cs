using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    /// <summary>
    /// AsReferenceDefault marks this type for protobuf-net reference tracking.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class LantariaDataEntityIdentifier : ILantariaDataEntityIdentifier
    {
        #region Fields

        [ProtoMember(1)]
        private readonly Guid _id;

        [ProtoMember(2)]
        private readonly Guid _subId;

        /// <summary>
        /// Part of identity: the same Id and SubId under another revision is a different
        /// identifier.
        /// </summary>
        [ProtoMember(3)]
        private readonly int _configurationRevision;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the identifier of the item.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Id => _id;

        /// <summary>
        /// Gets the identifier of a sub entity (for instance, the index of a D2D software instance).
        /// </summary>
        /// <value>
        /// The sub identifier.
        /// </value>
        public Guid SubId => _subId;

        /// <inheritdoc />
        public int ConfigurationRevision => _configurationRevision;

        #endregion

        #region Constructors

        /// <summary>
        /// For deserialisation; the fields keep their defaults until protobuf-net sets them.
        /// </summary>
        internal LantariaDataEntityIdentifier()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaDataEntityIdentifier" /> class.
        /// </summary>
        /// <param name="id">The identifier of the item.</param>
        /// <param name="subId">The sub identifier.</param>
        /// <param name="configurationRevision">The configuration revision.</param>
        public LantariaDataEntityIdentifier(Guid id, Guid subId, int configurationRevision)
        {
            _id = id;
            _subId = subId;
            _configurationRevision = configurationRevision;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaDataEntityIdentifier" /> class.
        /// </summary>
        /// <param name="id">The identifier of the item.</param>
        /// <param name="configurationRevision">The configuration revision.</param>
        public LantariaDataEntityIdentifier(Guid id, int configurationRevision)
        {
            _id = id;
            // Equals the three-argument form called with DataEntitySubIdProvider.MainDataEntity as
            // the sub id.
            _subId = DataEntitySubIdProvider.MainDataEntity;
            _configurationRevision = configurationRevision;
        }

        #endregion

        public bool Equals(LantariaDataEntityIdentifier other)
        {
            // A reference comparison, since the type defines no == operator.
            if (other == null) return false;
            // All three parts must match; (A, S, 3) and (A, S, 4) are not equal.
            if (Id.Equals(other.Id))
                return SubId.Equals(other.SubId) && ConfigurationRevision.Equals(other.ConfigurationRevision);
            return false;
        }

        #region Implementation of IEquatable<ILantariaDataEntityIdentifier>

        /// <inheritdoc />
        public bool Equals(ILantariaDataEntityIdentifier other) => other is LantariaDataEntityIdentifier identifier && Equals(identifier);

        #endregion

        #region Implementation of IEquatable<ILantariaEntityIdentifier>

        /// <inheritdoc />
        public bool Equals(ILantariaEntityIdentifier obj) => obj is LantariaDataEntityIdentifier identifier && Equals(identifier);

        #endregion

        #region Overrides of Object

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is LantariaDataEntityIdentifier identifier && Equals(identifier);

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Built from the same three parts Equals compares, so equal identifiers always hash
            // alike.
            return Id.GetHashCode()
                 ^ SubId.GetHashCode()
                 ^ ConfigurationRevision.GetHashCode();
        }

        /// <summary>
        /// Prints all three parts, for example "{ Id = …, SubId = …, ConfigurationRevision = 4 }".
        /// </summary>
        public override string ToString() => $"{{ Id = {Id}, SubId = {SubId}, ConfigurationRevision = {ConfigurationRevision} }}";

        #endregion
    }

}
