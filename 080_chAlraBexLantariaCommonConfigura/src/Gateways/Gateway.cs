/*
 * Abstract base for gateway configuration nodes. It adds two persisted settings on top of the
 * generic node definition, places every gateway under the Hardware view with its GatewayGroup as
 * the only parent, and reports the Server device. Concrete gateways supply their entities through
 * the abstract GetEntities overload, and the generic wrapper collects them into a fresh
 * dictionary. A disabled gateway skips validation entirely.
 */
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.Gateways
{
    public abstract class Gateway : ConfigurationNode, ISystem
    {
        /// <summary>
        /// Chains onto ConfigurationNode.PersistanceDefinition, so the persisted form carries the
        /// base node properties plus DataStorageGroup and LogAllData. Each entry pairs the property
        /// name with a getter and a setter lambda.
        /// </summary>
        public static readonly PersistedElementDefinition<Gateway> PersistanceDefinition = new PersistedElementDefinition<Gateway>(new IPropertyDefinition<Gateway>[]
        {
            new ObjectDefinition<Gateway, HiddenDataStorageGroup>(nameof(DataStorageGroup), gateway => gateway.DataStorageGroup, (gateway, value) => gateway.DataStorageGroup = value, false),
            new ObjectDefinition<Gateway, bool>(nameof(LogAllData), gateway => gateway.LogAllData, (gateway, value) => gateway.LogAllData = value, true)
        }, ConfigurationNode.PersistanceDefinition);

        #region ConfigurationNode implementation

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.Gateway;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region ISystem Members

        /// <summary>
        /// Read by name from the node's value store, and the attribute records that this value
        /// depends on Parent.
        /// </summary>
        [ch.AlraBex.Lantaria.DependsOnProperty(nameof(Parent))]
        public GatewayGroup GatewayGroup => GetValue<GatewayGroup>(nameof(GatewayGroup));

        #endregion

        #region Public Properties

        /// <summary>
        /// Unlike the HdaGateway settings, these two are plain auto-properties and are not routed
        /// through GetValue/SetValue.
        /// </summary>
        public HiddenDataStorageGroup DataStorageGroup { get; set; }

        public bool LogAllData { get; set; }

        #endregion

        #region Ctor

        protected Gateway()
        {
        }

        protected Gateway(Guid id) : base(id)
        {
        }

        #endregion

        #region Overridden Methods

        public override void GetViews(List<ConfigurationView> views)
        {
            // The check keeps a list shared by several nodes free of duplicate entries.
            if (!views.Contains(ConfigurationView.Hardware))
            {
                views.Add(ConfigurationView.Hardware);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds an empty dictionary keyed by Guid and lets the subclass overload fill it. An
        /// implementation that adds nothing therefore yields an empty dictionary, not null.
        /// </summary>
        public Dictionary<Guid, TEntityType> GetEntities<TEntityType>() where TEntityType : class, IDataEntity
        {
            var entities = new Dictionary<Guid, TEntityType>();
            GetEntities(entities);
            return entities;
        }

        public abstract void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities) where TEntityType : class, IDataEntity;

        #endregion

        #region Overriden Methods

        protected override bool IsInView(ConfigurationView view)
        {
            return Equals(view, ConfigurationView.Hardware);
        }

        protected override void GetDevices(List<DeviceType> devices)
        {
            if (!devices.Contains(DeviceType.Server))
            {
                devices.Add(DeviceType.Server);
            }
        }

        /// <summary>
        /// Returns false whatever devices are passed, including none.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            return false;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            parents.Add(GatewayGroup);
        }

        /// <summary>
        /// Only the Hardware view has a parent, so every other view returns null.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            if (Equals(view, ConfigurationView.Hardware))
            {
                return GatewayGroup;
            }

            return null;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            // A disabled gateway adds no results at all, not even those from the base checks.
            if (!IsDisabled)
            {
                base.ValidateNode(results);
            }
        }

        #endregion
    }
}
