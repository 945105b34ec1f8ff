/*
 * Presents a HydroFluxShapeDataEntity as a graph node with the same six named properties as the
 * plain hydro entity node: the auto ID switch, the custom ID, a read-only auto ID, the custom
 * display switch and the minimum and maximum display values. Each property reads through one
 * lambda and, where it can be written, writes through another. Both overrides call their base
 * version first. Unlike the plain node, the dependencies link the display switch and IsReadOnly to
 * EngineeringUnitSystem.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities
{
    public class HydroFluxShapeDataEntityGraphNode : DataEntityGraphNode<HydroFluxShapeDataEntity>
    {
        /// <summary>
        /// These are the same name values as in the other hydro entity nodes, so the matching
        /// properties are addressed alike across them.
        /// </summary>
        public const String OUTPUT_AUTOID_ENABLED = "OutputAutoIdEnabled";
        public const String CUSTOM_OUTPUT_ID = "CustomOutputId";
        public const String AUTO_OUTPUT_ID = "AutoOutputId";
        public const String USE_CUSTOM_FDR_VALUE = "UseCustomFDRValue";
        public const String MAX_FDR_VALUE = "MaxFDRValue";
        public const String MIN_FDR_VALUE = "MinFDRValue";


        /// <summary>
        /// Adds no state and passes the entity straight to the base class.
        /// </summary>
        public HydroFluxShapeDataEntityGraphNode(HydroFluxShapeDataEntity dataEntity)
            : base(dataEntity)
        {
        }


        protected override void RegisterProperties()
        {
            // Runs first so the inherited properties stay registered; leaving it out would drop
            // them.
            base.RegisterProperties();

            this.RegisterProperty(
                new GenericProperty<HydroFluxShapeDataEntity, Boolean>(
                    this,
                    OUTPUT_AUTOID_ENABLED,
                    entity => entity.UseAutoUserId,
                    (entity, newValue) => entity.UseAutoUserId = newValue));

            // The custom ID is written as a plain string, and nothing here checks it against the
            // auto ID switch, so the two are set independently.
            this.RegisterProperty(
                new GenericProperty<HydroFluxShapeDataEntity,String>(
                    this,
                    CUSTOM_OUTPUT_ID,
                    entity => entity.CustomUserId,
                    (entity, newValue) => entity.CustomUserId = newValue));

            this.RegisterProperty(
                new ReadOnlyGenericProperty<HydroFluxShapeDataEntity, String>(
                    this,
                    AUTO_OUTPUT_ID,
                    entity => entity.AutoUserId));

            this.RegisterProperty(
                new GenericProperty<HydroFluxShapeDataEntity, Boolean>(
                    this,
                    USE_CUSTOM_FDR_VALUE,
                    entity => entity.UseCustomFullDisplayValues,
                    (entity, newValue) => entity.UseCustomFullDisplayValues = newValue));

            // The getter reads MinFullDisplayValue, but the setter writes
            // CustomMinFullDisplayValue, so a read and a write do not touch the same member.
            this.RegisterProperty(
                new GenericProperty<HydroFluxShapeDataEntity, PhysicalValue>(
                    this,
                    MIN_FDR_VALUE,
                    entity => entity.MinFullDisplayValue,
                    (entity, newValue) => entity.CustomMinFullDisplayValue = newValue));

            // This has the same split as the minimum: it reads MaxFullDisplayValue and writes
            // CustomMaxFullDisplayValue.
            this.RegisterProperty(
                new GenericProperty<HydroFluxShapeDataEntity, PhysicalValue>(
                    this,
                    MAX_FDR_VALUE,
                    entity => entity.MaxFullDisplayValue,
                    (entity, newValue) => entity.CustomMaxFullDisplayValue = newValue));
        }


        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            // Here the switch and the read-only state are tied to EngineeringUnitSystem instead of
            // MinMaxFullDisplayValues.
            this.RegisterDependency(USE_CUSTOM_FDR_VALUE, "EngineeringUnitSystem");
            this.RegisterDependency("IsReadOnly", "EngineeringUnitSystem");
        }        
    }
}
