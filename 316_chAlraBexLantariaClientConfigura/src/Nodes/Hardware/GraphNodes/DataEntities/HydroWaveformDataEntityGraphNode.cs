/*
 * Wraps a HydroWaveformDataEntity as a graph node and adds three output-id properties to those
 * registered by DataEntityGraphNode: an auto-id switch, an editable custom id, and the auto id
 * shown read-only.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities
{
   public class HydroWaveformDataEntityGraphNode: DataEntityGraphNode<HydroWaveformDataEntity>
   {
      public const string OUTPUT_AUTOID_ENABLED = "OutputAutoIdEnabled";
      public const string CUSTOM_OUTPUT_ID = "CustomOutputId";
      public const string AUTO_OUTPUT_ID = "AutoOutputId";

      public HydroWaveformDataEntityGraphNode(HydroWaveformDataEntity dataEntity) : base(dataEntity)
      {                    
      }

      protected override void RegisterProperties()
      {
         base.RegisterProperties();
         
         RegisterProperty(new GenericProperty<HydroWaveformDataEntity, bool>(this, OUTPUT_AUTOID_ENABLED,
            entity => entity.UseAutoUserId,
            (entity, newValue) => entity.UseAutoUserId = newValue));

         // The custom id can be set whatever the auto-id switch says, since no setter here checks
         // UseAutoUserId.
         RegisterProperty(new GenericProperty<HydroWaveformDataEntity, string>(this, CUSTOM_OUTPUT_ID,
            entity => entity.CustomUserId,
            (entity, newValue) => entity.CustomUserId = newValue));

         // Only a getter is given, so the auto id can be shown but never set through this node.
         RegisterProperty(new ReadOnlyGenericProperty<HydroWaveformDataEntity, string>(this, AUTO_OUTPUT_ID,
            entity => entity.AutoUserId));
      }
   }
}
