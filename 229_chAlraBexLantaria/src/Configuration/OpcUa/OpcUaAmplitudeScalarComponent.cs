using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.OpcUa.Properties;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcUa.Data;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.OpcUa
{
    using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;
    /// <summary>
    /// A configuration node providing the amplitude of a scalar data item.
    /// </summary>
    public class OpcUaAmplitudeScalarComponent : ConfigurationNode, IScalarComponent
    {
        /// <summary>
        /// The <see cref="PersistedElementDefinition{T}"/> used for persistance 
        /// of the <see cref="OpcUaAmplitudeScalarComponent"/>.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcUaAmplitudeScalarComponent> PersistanceDefinition =
            new PersistedElementDefinition<OpcUaAmplitudeScalarComponent>(
                "aa542737-7aaa-4a58-b058-c3138cf09319",
                new IPropertyDefinition<OpcUaAmplitudeScalarComponent>[] { },
                id => new OpcUaAmplitudeScalarComponent(id),
                ConfigurationNode.PersistanceDefinition
                );

        /// <summary>
        /// Gets the type of this node.
        /// </summary>
        [NotNull]
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ScalarComponent;

        /// <summary>
        /// Gets the ElementDefinition defined by the inherited classes.
        /// </summary>
        /// <value>
        /// The ElementDefinition for that specific object
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the dimension.
        /// </summary>
        /// <value>The dimension.</value>
        public ScalarComponentDimension Dimension => ScalarComponentDimension.Amplitude;

        /// <summary>
        /// The name comes from a fixed resource string and not from the data entity, so every
        /// instance shows the same name.
        /// </summary>
        public override string Name => Resources.ScalarComponent_Value;

        /// <summary>
        /// Gets the data entity this component uses.
        /// </summary>
        [NotNull]
        [DependsOnProperty("Parent")]
        public OpcUaStaticDataEntity DataEntity => GetValue<OpcUaStaticDataEntity>();

        /// <summary>
        /// This is an explicit interface implementation, so callers through IScalarComponent get
        /// the same entity typed as IStaticDataEntity.
        /// </summary>
        IStaticDataEntity IScalarComponent.DataEntity => DataEntity;

        /// <summary>
        /// Gets the physical quantity, derived from <see cref="DataEntity"/>.
        /// </summary>
        /// <value>The physical quantity.</value>
        public PhysicalQuantity PhysicalQuantity => DataEntity.PhysicalQuantity;

        /// <summary>
        /// Gets the preferred rectifier, derived from <see cref="DataEntity"/>.
        /// </summary>
        /// <value>The preferred rectifier.</value>
        public Rectifier PreferredRectifier => DataEntity.PreferredRectifier;

        /// <summary>
        /// Gets the measured data rectifier, derived from <see cref="DataEntity"/>.
        /// </summary>
        /// <value>The measured data rectifier.</value>
        public Rectifier MeasuredDataRectifier => DataEntity.MeasuredDataRectifier;

        /// <summary>
        /// Gets a value indicating whether this instance is active, derived from <see cref="DataEntity"/>.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        public override bool IsActive => DataEntity.IsActive;

        /// <summary>
        /// The display range is read live from the data entity on each access and is not stored on
        /// this node. Like the other derived members it requires DataEntity to be set.
        /// </summary>
        public PhysicalValue MaxFullDisplayValue => DataEntity.MaxFullDisplayValue;

        public PhysicalValue MinFullDisplayValue => DataEntity.MinFullDisplayValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaAmplitudeScalarComponent"/> class.
        /// <para>
        /// Used by the configuration framework.
        /// </para>
        /// </summary>
        public OpcUaAmplitudeScalarComponent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaAmplitudeScalarComponent"/> class
        /// with the specified id.
        /// <para>
        /// Used by the configuration framework.
        /// </para>
        /// </summary>
        public OpcUaAmplitudeScalarComponent(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Gets the scalar component value from the <paramref name="item"/>.
        /// </summary>
        /// <param name="item">The data item corresponding to this instance.</param> 
        public float GetValue(ILantariaStaticDataItem item)
        {
            // Only OPC UA scalar items carry an amplitude. Any other ILantariaStaticDataItem, and also
            // null, fails the pattern match and is rejected with an ArgumentException rather than
            // returning a default value.
            if (!(item is OpcUaScalarDataItem scalarItem))
            {
                throw new ArgumentException(Resources.GetValue_ArgumentException, nameof(item));
            }

            // The value is returned as the amplitude, matching the fixed Amplitude dimension this
            // component reports.
            return scalarItem.GetAmplitude();
        }

        /// <summary>
        /// Gets the children of the object. An ellipses is shown in the Configurer for nodes with children.
        /// </summary>
        /// <param name="children">The children.</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }
    }
}
