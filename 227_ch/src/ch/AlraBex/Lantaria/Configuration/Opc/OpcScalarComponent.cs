/*
 * Exposes an OPC data entity as a persisted scalar configuration node with no children. The class
 * adds no fields of its own. DataEntity is fetched through the generic GetValue<OpcDataEntity>,
 * and the physical quantity, rectifiers, activity flag and display limits all read through it, so
 * the entity has to be available before any of them is read. GetValue(item) turns an OpcDataItem
 * into its float reading and rejects every other item type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Data.Opc;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using Lantaria.Opc.Localization;
using static ch.AlraBex.Lantaria.Localization.Packages.Opc.Opc;
using static ch.AlraBex.Lantaria.Opc.Properties.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Opc
{
    [LocalizedDisplayName(
        typeof(Localization.Packages.Opc.Opc), 
        nameof(DefaultScalarComponentName))]
    public class OpcScalarComponent : ConfigurationNode, IScalarComponent
    {
        #region Fields & Properties

        #region [Persistance]

        /// <summary>
        /// Declares no property definitions of its own, only the ConfigurationNode definition
        /// handed in after them; the factory rebuilds an instance from its saved Guid.
        /// </summary>
        public static readonly PersistedElementDefinition<OpcScalarComponent> PersistanceDefinition =
            new PersistedElementDefinition<OpcScalarComponent>(
                nameof(OpcScalarComponent),
                new IPropertyDefinition<OpcScalarComponent>[0],
                id => new OpcScalarComponent(id),
                ConfigurationNode.PersistanceDefinition,
                null
            );

        #endregion

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ScalarComponent;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        public ScalarComponentDimension Dimension => ScalarComponentDimension.Amplitude;
        /// <summary>
        /// The name comes from a resource string, not from the data entity, so all instances share
        /// the same display name.
        /// </summary>
        public override string Name => ScalarComponent_Value;

        

        #region [Privates]

        #endregion

        #region [Associations]

        [DependsOnProperty(nameof(Parent))]
        public OpcDataEntity DataEntity
        {
            // This resolves to the generic GetValue<T>, not the GetValue(ILantariaStaticDataItem)
            // method below, because it supplies a type argument and no item.
            get => GetValue<OpcDataEntity>();
        }

        /// <summary>
        /// The explicit interface member hands the same OpcDataEntity, typed as IStaticDataEntity,
        /// to callers that only know IScalarComponent.
        /// </summary>
        IStaticDataEntity IScalarComponent.DataEntity => DataEntity;

        #endregion

        #region [Accessors]

        /// <summary>
        /// This and the following accessors dereference DataEntity without a null check, so with no
        /// entity they throw NullReferenceException.
        /// </summary>
        public PhysicalQuantity PhysicalQuantity => DataEntity.PhysicalQuantity;

        public Rectifier PreferredRectifier => DataEntity.PreferredRectifier;

        public Rectifier MeasuredDataRectifier => DataEntity.MeasuredDataRectifier;

        public override bool IsActive => DataEntity.IsActive;

        /// <summary>
        /// Gets the max. full display value that can be displayed on the gauge.
        /// Should be less or equal the highest alert level.
        /// </summary>
        public PhysicalValue MaxFullDisplayValue
        {
            get
            {
                return DataEntity.MaxFullDisplayValue;
            }
        }

        /// <summary>
        /// Gets the min. full display value that can be displayed on the gauge.
        /// Should be lower or equal the lowest alert level.
        /// </summary>
        public PhysicalValue MinFullDisplayValue
        {
            get
            {
                return DataEntity.MinFullDisplayValue;
            }
        }

        #endregion

        #endregion

        #region [Construction]

        public OpcScalarComponent()
        {
        }

        public OpcScalarComponent(Guid id): base(id)
        {
        }

        #endregion

        #region [Methods]

        /// <summary>
        /// Gets the value of an OPC Tag
        /// </summary>
        /// <param name="item">item of type OpcDataItem</param>
        /// <returns>Value as float</returns>
        public float GetValue(ILantariaStaticDataItem item)
        {
            // A null item also fails the as-cast, so null and non-OPC items both end in the
            // ArgumentException below.
            var opcTagItem = item as OpcDataItem;
            if (opcTagItem != null)
            {
                return opcTagItem.Value;
            }
            else
            {
                throw new ArgumentException(NotSupported, nameof(item));
            }
        }
        #endregion

        #region [Overrides]

        /// <summary>
        /// Adds nothing to the list, which leaves this node a leaf in the configuration tree.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // no children
        }

        #endregion
    }
}
