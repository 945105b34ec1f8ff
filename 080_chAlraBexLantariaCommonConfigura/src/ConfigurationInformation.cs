/*
 * Immutable protobuf-net record of one configuration's id, revision, activation and deactivation
 * dates, last modification time and status. The contract is on the private readonly fields, which
 * the serializer fills directly; the properties only expose them.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    [ProtoContract]
    public class ConfigurationInformation
    {
        /// <summary>
        /// Member numbers 1 to 6 define the wire format; renumbering or reusing one breaks reading
        /// data written with the old numbers.
        /// </summary>
        [ProtoMember(1)]
        readonly Guid _id;

        [ProtoMember(2)]
        readonly int _revision;

        [ProtoMember(3)]
        readonly DateTime _activationDate;

        [ProtoMember(4)]
        readonly DateTime _deactivationDate;

        [ProtoMember(5)]
        readonly DateTime _lastModification;

        [ProtoMember(6)]
        readonly ConfigurationStatus _status;

        public Guid Id => _id;

        public int Revision => _revision;

        public DateTime ActivationDate => _activationDate;

        public DateTime DeactivationDate => _deactivationDate;

        public DateTime LastModification => _lastModification;

        public ConfigurationStatus Status => _status;

        public ConfigurationInformation(Guid id, int revision, DateTime activationDate, DateTime deactivationDate, DateTime lastModification, ConfigurationStatus status)
        {
            _id = id;
            _revision = revision;
            _activationDate = activationDate;
            _deactivationDate = deactivationDate;
            _lastModification = lastModification;
            _status = status;
        }

        /// <summary>
        /// Lets protobuf-net create an instance before filling the fields. Called directly, it
        /// leaves every field at its default.
        /// </summary>
        public ConfigurationInformation()
        {
        }
    }
}
