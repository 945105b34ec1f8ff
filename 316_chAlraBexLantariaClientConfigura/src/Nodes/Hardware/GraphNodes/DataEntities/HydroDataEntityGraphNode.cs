/*
 * Presents a HydroDataEntity as a graph node by adding six named properties to those of the base
 * DataEntityGraphNode. Each property pairs a name constant with a lambda that reads the entity
 * and, apart from the auto ID, a lambda that writes back to it. Both overrides call their base
 * version first, and the dependencies tie the custom display switch and IsReadOnly to
 * MinMaxFullDisplayValues.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities
{
    public class HydroDataEntityGraphNode : DataEntityGraphNode<HydroDataEntity>
    {
        /// <summary>
        /// These string values are the names the properties are registered under, and the same
        /// values are used in the other hydro entity nodes, so a property has the same name on each
        /// of them.
        /// </summary>
        public const String OUTPUT_AUTOID_ENABLED = "OutputAutoIdEnabled";
        public const String CUSTOM_OUTPUT_ID = "CustomOutputId";
        public const String AUTO_OUTPUT_ID = "AutoOutputId";
        public const String USE_CUSTOM_FDR_VALUE = "UseCustomFDRValue";
        public const String MAX_FDR_VALUE = "MaxFDRValue";
        public const String MIN_FDR_VALUE = "MinFDRValue";


        /// <summary>
        /// Adds no state of its own and hands the entity to the base class unchanged.
        /// </summary>
        public HydroDataEntityGraphNode(HydroDataEntity configurationObject)
            : base(configurationObject)
        {
        }


        protected override void RegisterProperties()
        {
            // Runs first so that the properties inherited from DataEntityGraphNode stay registered
            // next to the hydro ones; without this call they would not be registered at all.
            base.RegisterProperties();

            this.RegisterProperty(
                new GenericProperty<HydroDataEntity, Boolean>(
                    this,
                    OUTPUT_AUTOID_ENABLED,
                    entity => entity.UseAutoUserId,
                    (entity, newValue) => entity.UseAutoUserId = newValue));

            this.RegisterProperty(
                new GenericProperty<HydroDataEntity, String>(
                    this,
                    CUSTOM_OUTPUT_ID,
                    entity => entity.CustomUserId,
                    (entity, newValue) => entity.CustomUserId = newValue));

            // Only a getter is given, so AutoUserId can be shown through this node but cannot be
            // written through it.
            this.RegisterProperty(
                new ReadOnlyGenericProperty<HydroDataEntity, String>(
                    this,
                    AUTO_OUTPUT_ID,
                    entity => entity.AutoUserId));

            this.RegisterProperty(
                new GenericProperty<HydroDataEntity, Boolean>(
                    this,
                    USE_CUSTOM_FDR_VALUE,
                    entity => entity.UseCustomFullDisplayValues,
                    (entity, newValue) => entity.UseCustomFullDisplayValues = newValue));

            // Reading and writing go to different members: the getter returns MinFullDisplayValue,
            // while the setter stores into CustomMinFullDisplayValue, and the maximum below is
            // split the same way.
            this.RegisterProperty(
                new GenericProperty<HydroDataEntity, PhysicalValue>(
                    this,
                    MIN_FDR_VALUE,
                    entity => entity.MinFullDisplayValue,
                    (entity, newValue) => entity.CustomMinFullDisplayValue = newValue));

            this.RegisterProperty(
                new GenericProperty<HydroDataEntity, PhysicalValue>(
                    this,
                    MAX_FDR_VALUE,
                    entity => entity.MaxFullDisplayValue,
                    (entity, newValue) => entity.CustomMaxFullDisplayValue = newValue));
        }


        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            // Both the custom display switch and IsReadOnly are linked to the name
            // MinMaxFullDisplayValues, so the display range entry is bound to both of them.
            this.RegisterDependency(USE_CUSTOM_FDR_VALUE, "MinMaxFullDisplayValues");
            this.RegisterDependency("IsReadOnly", "MinMaxFullDisplayValues");
        }
    }
}
