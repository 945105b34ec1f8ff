/*
 * Cleans up the hydro configuration tree after a property is set or items leave a collection, so
 * that emptied containers remove themselves. OnValueSet and OnCollectionItemsRemoved dispatch on
 * the runtime type of the source object to one private handler per type. Clearing a probe's layer
 * takes the probe out of its parent layer. A layer left with no probes detaches itself from its
 * point location and its processing block. A processing block with no layers and no flux probe is
 * removed from its server by CheckHydroProcessingBlock. The before-set and item-added callbacks do
 * nothing, so all cleanup runs only after a change has happened.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hook;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.ConfigurationHooks;

/// <summary>
/// Class for hook implementation of hydro post processing.
/// </summary>
public class HydroPostProcessingConfigurationHook : IConfigurationHook
{
    /// <inheritdoc />
    public int Priority => 20_000;

    /// <inheritdoc />
    public void OnBeforeValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
    {
        return;
    }

    /// <inheritdoc />
    public void OnValueSet(IDefinedObject source, string propertyName, object previousValue, object newValue)
    {
        // Sources other than the four hydro types reach the default branch and are ignored.
        switch (source)
        {
            case HydroProcessingBlock hydroProcessingBlock:
                HandleHydroProcessingBlockValueSet(hydroProcessingBlock, propertyName, previousValue, newValue);
                break;
            case HydroProbe hydroProbe:
                HandleHydroProbeValueSet(hydroProbe, propertyName, previousValue, newValue);
                break;
            case HydroLayer hydroLayer:
                HandleHydroLayerValueSet(hydroLayer, propertyName, previousValue, newValue);
                break;
            case HydroFluxProbe fluxProbe:
                HandleFluxProbeValueSet(fluxProbe, propertyName, previousValue, newValue);
                break;
            default:
                return;
        }
    }

    /// <inheritdoc />
    public void OnCollectionItemAdded(IDefinedObject source, string collectionName, params object[] addedItem)
    {
        return;
    }

    /// <inheritdoc />
    public void OnCollectionItemsRemoved(IDefinedObject source, string collectionName, object[] removedItems)
    {
        // Only blocks and layers react to removals; probes and flux probes have no removal
        // handling here.
        switch (source)
        {
            case HydroProcessingBlock hydroProcessingBlock:
                HandleHydroProcessingBlockCollectionItemRemoved(hydroProcessingBlock, collectionName);
                break;
            case HydroLayer hydroLayer:
                HandleHydroLayerCollectionItemRemoved(hydroLayer, collectionName);
                break;
            default:
                return;
        }
    }

    private static void HandleHydroProcessingBlockValueSet(HydroProcessingBlock hydroProcessingBlock, string propertyName, object previousValue, object newValue)
    {
        switch (propertyName)
        {
            // Only a change from a set server to null triggers cleanup; assigning another server
            // or setting null again does nothing. Layers are cleared and the first flux-probe slot
            // emptied before the check, so the block can then qualify for removal. Indexing
            // FluxProbes[0] requires the list to hold at least one entry.
            case nameof(HydroProcessingBlock.Server) when newValue == null && previousValue != null:
                hydroProcessingBlock.Layers.Clear();
                hydroProcessingBlock.FluxProbes[0].Object = null;
                CheckHydroProcessingBlock(hydroProcessingBlock);
                break;
            case nameof(HydroProcessingBlock.Server) when newValue == null && previousValue != null:
                CheckHydroProcessingBlock(hydroProcessingBlock);
                break;
        }
    }

    private static void HandleHydroProbeValueSet(HydroProbe hydroProbe, string propertyName, object previousValue, object newValue)
    {
        if (propertyName == nameof(HydroProbe.HydroLayer) && newValue == null && previousValue != null)
        {
            // The owning layer is found by walking up the Hardware view rather than from
            // previousValue; if no HydroLayer parent exists, the null-conditional skips the
            // removal.
            hydroProbe.FindClosestParentOfType<HydroLayer>(ConfigurationView.Hardware)?.Probes.Remove(hydroProbe);
        }
    }

    private static void HandleHydroLayerValueSet(HydroLayer hydroLayer, string propertyName, object previousValue, object newValue)
    {
        // A layer detached from its processing block drops all of its probes.
        if (propertyName == nameof(HydroLayer.ProcessingBlock) && newValue == null && previousValue != null)
        {
            hydroLayer?.Probes.Clear();
        }
    }

    private static void HandleFluxProbeValueSet(HydroFluxProbe fluxProbe, string propertyName, object previousValue, object newValue)
    {
        // Reaches the owning processing block through the flux probe itself, so
        // HydroProcessingBlock must still be set when the device block is cleared.
        if (propertyName == nameof(HydroFluxProbe.HydroFluxDeviceProcessingBlock) && newValue == null && previousValue != null)
        {
            HydroProcessingBlock hydroProcessingBlock = fluxProbe.HydroProcessingBlock;
            hydroProcessingBlock.FluxProbes[0].Object = null;
            CheckHydroProcessingBlock(hydroProcessingBlock);
        }
    }

    private static void HandleHydroProcessingBlockCollectionItemRemoved(HydroProcessingBlock hydroProcessingBlock, string collectionName)
    {
        if (collectionName == nameof(HydroProcessingBlock.Layers))
        {
            CheckHydroProcessingBlock(hydroProcessingBlock);
        }
    }

    private static void HandleHydroLayerCollectionItemRemoved(HydroLayer hydroLayer, string collectionName)
    {
        // The layer is removed only once Probes is empty; removing one of two probes leaves it in
        // place.
        if (collectionName == nameof(HydroLayer.Probes) && !hydroLayer.Probes.Any())
        {
            // PointLocation is dereferenced without a null check, while a layer with no processing
            // block is tolerated on the next line.
            hydroLayer.PointLocation.Points.Remove(hydroLayer);
            hydroLayer.ProcessingBlock?.Layers?.Remove(hydroLayer);
        }
    }

    private static void CheckHydroProcessingBlock(HydroProcessingBlock hydroProcessingBlock)
    {
        // Both conditions are required: a block that still has one layer, or still has a flux
        // probe, stays on its server.
        if (!hydroProcessingBlock.Layers.Any() && hydroProcessingBlock.FluxProbe == null)
        {
            hydroProcessingBlock.Server?.ProcessingBlocks?.Remove(hydroProcessingBlock);
        }
    }
}
