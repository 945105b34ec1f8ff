using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Scalar view of one dimension and index of the parent static data entity; its values are read
    /// from data items received for that entity.
    /// </summary>
    public class Mpc4g2ScalarComponent : ConfigurationNode, IScalarComponent
    {
        #region variables & Properties

        #region Persistance

        /// <summary>
        /// Only Dimension and Index are persisted; the data entity, rectifiers and display range
        /// are derived from the parent each time they are read.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2ScalarComponent> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2ScalarComponent>(
                "Mpc4g2ScalarComponent",
                new IPropertyDefinition<Mpc4g2ScalarComponent>[]
                {
                    new ObjectDefinition<Mpc4g2ScalarComponent, ScalarComponentDimension>("Dimension",
                        scalarComponent => scalarComponent.Dimension,
                        (scalarComponent, dimension) => scalarComponent.Dimension = dimension),
                    new ObjectDefinition<Mpc4g2ScalarComponent, int>("Index", scalarComponent => scalarComponent.Index,
                        (scalarComponent, index) => scalarComponent.Index = index)
                }, (id) => new Mpc4g2ScalarComponent(id), ConfigurationNode.PersistanceDefinition);

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ScalarComponent;

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the dimension that this object is reflecting.
        /// </summary>
        /// <remarks>This value is persisted in the configuration file and should be used to identify which data of
        /// which <see cref="Mpc4g2StaticDataEntity"/> child element is displayed</remarks>
        public ScalarComponentDimension Dimension { get; private set; }

        /// <summary>
        /// Gets the index that this object is reflecting.
        /// </summary>
        /// <remarks>This value is persisted in the configuration file and should be used to identify which data of
        /// which <see cref="Mpc4g2StaticDataEntity"/> child element is displayed. It is also used to know which data to take within the
        /// corresponding <see cref="ILantariaStaticDataItem"/> of the data manager.</remarks>
        public int Index { get; private set; }

        /// <summary>
        /// Explicit implementations expose the typed members through the IScalarComponent
        /// interface.
        /// </summary>
        IStaticDataEntity IScalarComponent.DataEntity => DataEntity;
        bool IScalarComponent.IsActive => IsActive;

        /// <summary>
        /// Gets <see cref="Mpc4g2StaticDataEntity"/> containing the measured data associated to this node.
        /// </summary>
        /// <remarks>This value is computed based on the parent object.</remarks>
        [DependsOnProperty("Parent")]
        public Mpc4g2StaticDataEntity DataEntity => GetValue<Mpc4g2StaticDataEntity>("Parent");

        /// <summary>
        /// Gets the physical quantity.
        /// </summary>
        /// <remarks>This represents the type of the physical quantity that is reflected by this object (phase, amplitude or frequency).</remarks>
        public PhysicalQuantity PhysicalQuantity
            => DataEntity.GetPhysicalQuantity(Dimension);

        /// <summary>
        /// Gets the preferred rectifier of the data for the dimension of this object.
        /// </summary>
        public Rectifier PreferredRectifier => DataEntity.GetPreferredDataRectifier(Dimension);

        /// <summary>
        /// Gets the rectifier of the measured data for the dimension of this object.
        /// </summary>
        public Rectifier MeasuredDataRectifier => DataEntity.GetMeasuredDataRectifier(Dimension);

        #endregion Persistance

        /// <inheritdoc />
        public override string Name => Dimension.GetScalarComponentDimensionText();

        /// <summary>
        /// This is used within the view to scale graphs on a standard scale.
        /// </summary>
        public PhysicalValue MaxFullDisplayValue
        {
            // Null when the data entity has no owner yet, so the view has no range to scale to.
            get
            {
                if (DataEntity.EntityOwner != null)
                {
                    // Non-Value dimensions use the entity default for this component; the Value
                    // dimension uses the range configured on the entity itself.
                    if (Dimension != ScalarComponentDimension.Value)
                    {
                        return DataEntity.GetDefaultMaxFullDisplayValue(this);
                    }
                    else
                    {
                        return DataEntity.MaxFullDisplayValue;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// This is used within the view to scale graphs on a standard scale.
        /// </summary>
        public PhysicalValue MinFullDisplayValue
        {
            // Mirrors MaxFullDisplayValue, with the same owner and dimension rules.
            get
            {
                if (DataEntity.EntityOwner != null)
                {
                    if (Dimension != ScalarComponentDimension.Value)
                    {
                        return DataEntity.GetDefaultMinFullDisplayValue(this);
                    }
                    else
                    {
                        return DataEntity.MinFullDisplayValue;
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Gets the device address corresponding to the index of this object in the array of device address.
        /// </summary>
        public uint DeviceReference
        {
            // Index picks one entry of the device address array of the data entity. Out-of-range
            // or negative indexes give 0 rather than throwing; for example, index 3 with two
            // addresses gives 0.
            get
            {
                var deviceAddresses = Mpc4g2DeviceReference.GetReferenceOnDevice(DataEntity);
                if (Index >= 0 && Index < deviceAddresses.Length)
                {
                    return deviceAddresses[Index];
                }

                return 0u;
            }
        }

        /// <inheritdoc />
        public override string SerializationDisplayedIdentifier => Lantaria.Vm600.Properties.Resources.ExtractedData_Name;

        #endregion variables & Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2ScalarComponent"/> class.
        /// </summary>
        internal Mpc4g2ScalarComponent(int index, ScalarComponentDimension dimension)
        {
            // Dimension and Index are fixed here or by the persistence setters only; they have
            // private setters.
            Index = index;
            Dimension = dimension;
        }

        internal Mpc4g2ScalarComponent()
        {
        }

        /// <summary>
        /// Used by the persistence definition to recreate a node with its stored id before
        /// Dimension and Index are set.
        /// </summary>
        internal Mpc4g2ScalarComponent(Guid id)
            : base(id)
        {
        }

        #endregion Constructor

        /// <summary>
        /// Method to access the alarm associated to this value if this is handled as alarm in the configuration (in this case this can't be a filtered value).
        /// </summary>
        /// <param name="alarm">The alarm which is associated to this value</param>
        /// <returns>Return whether the node has an alarm associated</returns>
        public bool TryGetAlarm(out Mpc4g2FixedLimitsAlarm alarm)
        {
            // Alarm lookup is by dimension only; Index plays no part.
            return DataEntity.TryGetAlarm(Dimension, out alarm);
        }

        /// <summary>
        /// Returns the value from the given data item whose representation is described by this object.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Return a float value corresponding to the data corresponding to this node in the given node.</returns>
        public float GetValue(ILantariaStaticDataItem item)
        {
            // A scalar item has one value, so it is returned whatever the Dimension is.
            if (item is ILantariaScalarDataItem scalarDataItem)
            {
                return scalarDataItem.Value;
            }

            if (item is ILantariaVectorDataItem vectorDataItem)
            {
                // For vector items, Value maps to amplitude, while both UnFiltered and Filtered
                // map to phase.
                if (Dimension == ScalarComponentDimension.Value)
                {
                    return vectorDataItem.Value.Amplitude;
                }

                if (Dimension == ScalarComponentDimension.UnFiltered
                    || Dimension == ScalarComponentDimension.Filtered)
                {
                    return vectorDataItem.Value.Phase;
                }
            }

            // For frequency-line items, only Value (amplitude) and Frequency are readable.
            if (item is ILantariaFrequencyLineDataItem frequencyLineDataItem)
            {
                if (Dimension == ScalarComponentDimension.Value)
                {
                    return frequencyLineDataItem.Value.Amplitude;
                }

                if (Dimension == ScalarComponentDimension.Frequency)
                {
                    return frequencyLineDataItem.Value.Frequency;
                }
            }

            // Reached for any other item type, or for a dimension with no mapping for that item
            // type, such as Frequency on a vector item.
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }
    }
}
