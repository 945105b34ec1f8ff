/*
 * Configuration node for an OPC UA server. It stores a TCP port and an update rate through the
 * base class's name-keyed GetValue/SetValue. A static persistence definition maps both properties
 * by name and rebuilds instances from a stored Guid. Both constructors apply the same defaults.
 * Validation requires exactly one active OpcUaServer among Configuration.DataServers, and only the
 * first OpcUaServer in that list runs the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.OpcUa.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    using OpcUa = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;

    /// <summary>
    /// Configuration for the OPC UA server.
    /// </summary>
    [LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.OpcUaServer_Name))]
    public class OpcUaServer : DataSharingServer
    {
        /// <summary>
        /// Built once in the static constructor and exposed through ElementDefinition, so every
        /// instance shares the same persistence mapping.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcUaServer> PersistanceDefinition;

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.Port))]
        public ushort TcpPort
        {
            get
            {
                return GetValue<ushort>(nameof(TcpPort));
            }
            set
            {
                SetValue(value, nameof(TcpPort));
            }
        }

        [LocalizedDisplayName(typeof(OpcUa), nameof(OpcUa.UpdateRate))]
        public TimeSpan UpdateRate
        {
            get
            {
                return GetValue<TimeSpan>(nameof(UpdateRate));
            }
            set
            {
                SetValue(value, nameof(UpdateRate));
            }
        }

        static OpcUaServer()
        {
            // Each ObjectDefinition pairs a property name with a getter and a setter lambda. The
            // factory calls the private Guid constructor so a loaded server keeps its identity.
            // DataSharingServer's definition is passed in so the inherited properties are mapped
            // as well.
            PersistanceDefinition = new PersistedElementDefinition<OpcUaServer>(
                nameof(OpcUaServer),
                new IPropertyDefinition<OpcUaServer>[]
                {
                    new ObjectDefinition<OpcUaServer, ushort>(nameof(TcpPort), server => server.TcpPort, (device, s) => device.TcpPort = s, true),
                    new ObjectDefinition<OpcUaServer, TimeSpan>(nameof(UpdateRate), server => server.UpdateRate, (device, s) => device.UpdateRate = s, true)
                },
                id => new OpcUaServer(id),
                DataSharingServer.PersistanceDefinition,
                null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaServer"/> class.
        /// </summary>
        public OpcUaServer()
        {
            Initialize();
        }

        /// <summary>
        /// Used only by the persistence factory; it applies the same defaults as the public
        /// constructor.
        /// </summary>
        private OpcUaServer(Guid id) : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// Get the validation rule set.
        /// </summary>
        /// <returns>The validation rule set.</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet result = base.GetValidationRules();

            var validationRules = new List<IValidationRule>();

            // Counts the active OpcUaServer entries and expects exactly 1. The last predicate
            // holds only for the first OpcUaServer in DataServers, so with three servers and two
            // active the count error is not repeated on each server.
            validationRules.Add(new EnumerableCountValidationRule<OpcUaServer, IEnumerable<OpcUaServer>>(
                ValidationResultLevel.ActivationError,
                o => o.Configuration.DataServers.OfType<OpcUaServer>().Where(d => d.IsActive),
                EnumerableCountValidationType.Count,
                1,
                x => OpcUa.OnlyOneServerCanBeActive,
                p => p.Configuration.DataServers.OfType<OpcUaServer>().IndexOf(p) == 0));


            // The new rules are wrapped together with the base rule set, so inherited rules still
            // apply.
            return new ValidationRuleSet(GetType(), validationRules, result);
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        /// <summary>
        /// Validate this instance.
        /// Checks that exactly one OPC UA server is active.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            
            // The same first-only guard as in the rule set keeps the active-count result from
            // being added once per OPC UA server.
            if (Configuration.DataServers.OfType<OpcUaServer>().IndexOf(this) == 0)
            {
                // The Equal-1 comparison fails both when no server is active and when several are.
                // The result is attached to IsActive at activation-error level.
                this.ValidateProperty(
                    s => s.Configuration.DataServers.OfType<OpcUaServer>().Where(d => d.IsActive),
                    ValidationResultLevel.ActivationError, 
                    OpcUaValidationResultMessageProvider.OnlyOneActiveOpcUaServer, 
                    nameof(IsActive),
                    new CountValidator<OpcUaServer, OpcUaServer>(ComparisonOperator.Equal, 1),
                    results);
            }
        }

        private void Initialize()
        {
            // Defaults are port 51622 and a one-second update rate; both constructors set them.
            TcpPort = 51622;
            UpdateRate = TimeSpan.FromSeconds(1);
        }

        /// <summary>
        /// Get the node type.
        /// </summary>
        protected override ConfigurationNodeType NodeType { get; } = OpcUaConfigurationNodeTypeProvider.OpcUaServer;
    }
}
