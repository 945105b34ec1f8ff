/*
 * Presents a HydroPoleDataEntity as a graph node that adds only the three output ID properties to
 * those of the base class: the auto ID switch, the custom ID and a read-only auto ID. There are no
 * display range properties and no RegisterDependencies override, so dependency registration is
 * left entirely to the base class.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities
{
    public class HydroPoleDataEntityGraphNode : DataEntityGraphNode<HydroPoleDataEntity>
    {
        /// <summary>
        /// These use the same name values as the other hydro entity nodes, so the ID properties
        /// have the same names on all of them.
        /// </summary>
        public const String OUTPUT_AUTOID_ENABLED = "OutputAutoIdEnabled";
        public const String CUSTOM_OUTPUT_ID = "CustomOutputId";
        public const String AUTO_OUTPUT_ID = "AutoOutputId";


        public HydroPoleDataEntityGraphNode(HydroPoleDataEntity configurationObject)
            : base(configurationObject)
        {
        }


        protected override void RegisterProperties()
        {
            // Runs first so the inherited properties stay registered next to the ID ones.
            base.RegisterProperties();

            this.RegisterProperty(
                new GenericProperty<HydroPoleDataEntity, Boolean>(
                    this,
                    OUTPUT_AUTOID_ENABLED,
                    entity => entity.UseAutoUserId,
                    (entity, newValue) => entity.UseAutoUserId = newValue));

            this.RegisterProperty(
                new GenericProperty<HydroPoleDataEntity, String>(
                    this,
                    CUSTOM_OUTPUT_ID,
                    entity => entity.CustomUserId,
                    (entity, newValue) => entity.CustomUserId = newValue));

            // Only a getter is supplied, so AutoUserId can be displayed through this node but not
            // changed through it.
            this.RegisterProperty(
                new ReadOnlyGenericProperty<HydroPoleDataEntity, String>(
                    this,
                    AUTO_OUTPUT_ID,
                    entity => entity.AutoUserId));
        }
    }
}
