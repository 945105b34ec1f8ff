/*
 * Describes a jumper by Id and index, holding the configurations it can take. The constructor
 * makes each configuration point back to this jumper and then registers the jumper in the shared
 * UniqueItemStore. Equality and hashing use the Id only. Configurations are looked up by the
 * connection types they list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    public abstract partial class Jumper : IEquatable<Jumper>, IUniqueItem
    {
        public Guid Id { get; }
        public int Index { get; }
        public IEnumerable<JumperConfiguration> JumperConfigurations { get; }

        public Jumper(Guid id, int index, IEnumerable<JumperConfiguration> jumperConfigurations)
        {
            this.Id = id;
            this.Index = index;
            this.JumperConfigurations = jumperConfigurations;

            // The configurations are enumerated here and again in every lookup, so the sequence
            // passed in must be one that can be enumerated more than once.
            foreach (JumperConfiguration jumperConfiguration in this.JumperConfigurations)
            {
                jumperConfiguration.Jumper = this;
            }

            UniqueItemStore.Instance.Register(this);
        }

        public bool Equals(Jumper other)
        {
            if (other == null)
                return false;

            if (this == other)
                return true;

            return this.Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((Jumper)obj);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// SingleOrDefault returns null when no configuration lists the connection type. It throws
        /// InvalidOperationException when two or more do, so use GetConfigurations for types that
        /// may appear more than once.
        /// </summary>
        public JumperConfiguration GetConfiguration(ConnectionType connectionType)
        {
            return this.JumperConfigurations.SingleOrDefault(jc => jc.ConnectionTypes.Contains(connectionType));
        }

        public IList<JumperConfiguration> GetConfigurations(ConnectionType connectionType)
        {
            return this.JumperConfigurations.Where(jc => jc.ConnectionTypes.Contains(connectionType)).ToList();
        }
    }
}
