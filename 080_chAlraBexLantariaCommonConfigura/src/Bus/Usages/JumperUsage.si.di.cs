/*
 * Reference-counts how many connections use one jumper and which of its configurations they
 * require. A new instance starts with a count of zero, on the jumper's first configuration without
 * the jumper present. AssignConnection switches to a present configuration and increments the
 * count; ReleaseConnection decrements it and falls back to the empty configuration at zero. The
 * owning DeviceUsage supplies the tracking flag and calls these methods for each connection it
 * books or releases.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;

public class JumperUsage : UndoableBase, IDefinedObject, IEquatable<JumperUsage>
    {
        #region Persistance

        public static readonly PersistedElementDefinition<JumperUsage> PersistanceDefinition;

        public IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion Persistance

        public override bool MustBeTracked
        {
            get { return DeviceUsage?.MustBeTracked ?? false; }
        }

        public Jumper Jumper { get; private set; }

        /// <summary>
        /// Stored by name through the base class's GetValue/SetValue, like Configuration, whereas
        /// Jumper and DeviceUsage are plain auto-properties.
        /// </summary>
        public int UsageCount
        {
            get { return GetValue<int>("UsageCount"); }
            private set { SetValue(value); }
        }
        public JumperConfiguration Configuration
        {
            get { return GetValue<JumperConfiguration>("Configuration"); }
            private set { SetValue(value); }
        }

        public bool IsEmpty
        {
            get { return UsageCount == 0; }
        }

        /// <summary>
        /// Back-reference set by DeviceUsage, both when it creates jumper usages and when they are
        /// loaded.
        /// </summary>
        public DeviceUsage DeviceUsage { get; set; }
        #region Inits

        static JumperUsage()
        {
            const string elementName = "JumperUsage";

            IPropertyDefinition<JumperUsage>[] propertyDefinitions =
            {
                new ObjectDefinition<JumperUsage, Jumper>("Jumper", n => n.Jumper, (n, v) => n.Jumper = v, mandatory: true),
                new ObjectDefinition<JumperUsage, int>("UsageCount", n => n.UsageCount, (n, v) => n.UsageCount = v, mandatory: true),
                new ObjectDefinition<JumperUsage, JumperConfiguration>("Configuration", n => n.Configuration, (n, v) => n.Configuration = v, mandatory: true)
            };

            PersistanceDefinition = new PersistedElementDefinition<JumperUsage>(elementName, propertyDefinitions, () => new JumperUsage());
        }

        /// <summary>
        /// Configuration is chosen immediately so that AssignConnection can read
        /// Configuration.IsJumperPresent; the jumper must offer at least one configuration without
        /// the jumper present, otherwise First throws InvalidOperationException.
        /// </summary>
        public JumperUsage(Jumper jumper)
        {
            Jumper = jumper;
            SelectEmptyJumper();
        }

        private JumperUsage()
        {
        }

        #endregion Inits

        #region Overrides of Object

        public bool Equals(JumperUsage other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // DeviceUsage is left out of the comparison, so usages on different devices with the
            // same jumper, count and configuration are equal.
            return Equals(Jumper,                    other.Jumper) && UsageCount == other.UsageCount
                && Equals(Configuration, other.Configuration);
            
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((JumperUsage)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = Jumper != null ? Jumper.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ UsageCount;
                hashCode = (hashCode * 397) ^ (Configuration != null ? Configuration.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion Overrides of Object

        /// <summary>
        /// Several connections may share the jumper only if they need the same configuration.
        /// Example: assigning present configuration C gives count 1, assigning C again gives 2, and
        /// assigning another present configuration D then throws and leaves C and 2 unchanged.
        /// </summary>
        public void AssignConnection(JumperConfiguration jumperConfiguration)
        {
            if (jumperConfiguration == null)
            {
                throw new ArgumentNullException(nameof(jumperConfiguration));
            }
            if (!jumperConfiguration.IsJumperPresent)
            {
                throw new ArgumentOutOfRangeException(nameof(jumperConfiguration),
                                                      "Only jumper configuration lines by which the jumper will be connected should be assigned to a jumper usage. The jumper is not connected.");
            }
            if (Configuration.IsJumperPresent && !Configuration.Equals(jumperConfiguration))
            {
                throw new ArgumentOutOfRangeException(nameof(jumperConfiguration), "The jumper has already been assigned with another configuration.");
            }

            // Configuration is set before the count grows; on the first assignment it replaces the
            // empty configuration.
            Configuration = jumperConfiguration;
            UsageCount++;
        }

        /// <summary>
        /// Example: with count 2, a first release leaves 1 and keeps the configuration, a second
        /// gives 0 and restores the empty configuration, and a third throws.
        /// </summary>
        public void ReleaseConnection()
        {
            if (UsageCount <= 0)
            {
                throw new InvalidOperationException("The jumper usage is 0.");
            }
            UsageCount--;

            if (UsageCount == 0)
            {
                SelectEmptyJumper();
            }
        }

        private void SelectEmptyJumper()
        {
            Configuration =
                Jumper.JumperConfigurations.First(c => !c.IsJumperPresent);
        }
    }
