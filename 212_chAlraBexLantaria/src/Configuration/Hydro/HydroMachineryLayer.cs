/*
 * Wraps an OldHydroLayer, held in HardwareLayer, as a configuration node for the machinery view.
 * Parent, Name, Description, the activation state and the children are forwarded to that layer,
 * and the layer itself is reported as one of the node's points. In the machinery view the parent
 * is the generator reached through the layer's ProcessingBlock; in other views it is that block.
 * Two hooks keep probes consistent. RemoveReference unlinks a probe's input channel that refers to
 * this node, and removing a point from "ConfigurableOldHydroFluxProbes" detaches the layer probe
 * that uses it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Utils;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using SerializationTokens = ch.AlraBex.Lantaria.Common.Configuration.SerializationTokens;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public class HydroMachineryLayer : MachineryConfigurationNode
{
    #region Persistance
    #region Definition
    /// <summary>
    /// Declares no properties of its own and rebuilds nodes from their id, on top of the base
    /// machinery definition.
    /// </summary>
    public static readonly PersistedElementDefinition<HydroMachineryLayer> PersistanceDefinition = new
        (SerializationTokens.HydroMachineryLayer,
         Enumerable.Empty<IPropertyDefinition<HydroMachineryLayer>>(),
         id => new HydroMachineryLayer(id), MachineryConfigurationNode.PersistanceDefinition,
         "Name", "Hardware Layer");
    #endregion
    #endregion


    #region Node type
    protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.MachineryLayer;
    #endregion


    #region Parents
    public override IConfigurationNode Parent
    {
        get => this.HardwareLayer?.Parent;
        // The getter tolerates a missing layer, but the setter dereferences HardwareLayer and
        // needs it set.
        set => this.HardwareLayer.Parent = value;
    }
    #endregion

    #region Persistance

    public override IElementDefinition ElementDefinition => HydroMachineryLayer.PersistanceDefinition;
    #endregion

    public OldHydroLayer HardwareLayer { get; set; }

    /// <summary>
    /// Null when the layer, its processing block or the generator is missing.
    /// </summary>
    public HydroGenerator Generator => this.HardwareLayer?.ProcessingBlock?.Generator;

    #region Constructor
    public HydroMachineryLayer()
    {
    }

    public HydroMachineryLayer(Guid id) : base(id)
    {
    }
    #endregion

    #region Props
    /// <summary>
    /// The Name and Description setters ignore the value; edits must go to HardwareLayer.
    /// </summary>
    public override string Name { get => this.HardwareLayer.Name; set { } }
    public override ActivationState ActivationState => this.HardwareLayer.ActivationState;
    public override bool IsActive => this.HardwareLayer.IsActive;
    public override string Description { get => this.HardwareLayer.Description; set { } }
    #endregion


    public override RotationDirection GetMachineryRotationDirection()
    {
        // Falls back to Clockwise when no generator can be reached.
        return this.Generator?.GetMachineryRotationDirection() ?? RotationDirection.Clockwise;
    }

    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // Applies only to an OldHydroProbe whose input channel's AssociatedMachineryNode is this
        // node; channels linked to other nodes, or to none, are untouched.
        if (objToRemove is OldHydroProbe probe && probe.InputChannel is { AssociatedMachineryNode: not null } &&
            probe.InputChannel.AssociatedMachineryNode == this)
        {
            probe.InputChannel.AssociatedMachineryNode = null;
            // The unlinked channel is reported at most once in modifiedObjects, and only when it
            // is itself a ConfigurationNode.
            if (probe.InputChannel is ConfigurationNode inputChannel && !modifiedObjects.Contains(inputChannel))
            {
                modifiedObjects.Add(inputChannel);
            }
        }

        // The base removal runs afterwards in every case, whether or not a channel was unlinked.
        base.RemoveReference(objToRemove, modifiedObjects);
    }

    protected override void HandleCollectionChildRemoved(string propertyName, IConfigurationNode[] items)
    {
        base.HandleCollectionChildRemoved(propertyName, items);

        foreach (var child in items)
        {
            // Only removals from "ConfigurableOldHydroFluxProbes" are handled; other property
            // names get just the base handling.
            if (propertyName == "ConfigurableOldHydroFluxProbes")
            {
                if (child is IPoint point)
                {
                    // Probes without an input channel are skipped. Only the first probe whose
                    // channel equals the removed point is cleared, so a second probe sharing that
                    // channel keeps it.
                    var probe = HardwareLayer.Probes.FirstOrDefault(p => p.InputChannel != null && p.InputChannel.Equals(point));
                    if (probe != null)
                    {
                        probe.Waveform = null;
                        probe.InputChannel = null;
                    }
                }
            }
        }
    }

    #region Relations
    protected override void GetPoints(List<IPoint> points, List<Guid> doneNodes)
    {
        base.GetPoints(points, doneNodes);

        // Adds the hardware layer itself as a point after the base points, not the channels of its
        // probes.
        points.Add(this.HardwareLayer);
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        // Returns the generator, which may be null, for the machinery view and the layer's
        // processing block otherwise.
        return view.Equals(ConfigurationView.Machinery) ? this.Generator : 
                                                          this.HardwareLayer.ProcessingBlock;
    }

    protected override void GetParents(List<IConfigurationNode> parents)
    {
        base.GetParents(parents);
        // The generator is appended after the base parents only when the chain resolves.
        if (Generator != null)
        {
            parents.Add(Generator);
        }
    }
    #endregion

    #region Children

    /// <summary>
    /// Both overloads ignore the view and copy the layer's children.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        children.AddRange(this.HardwareLayer.GetChildren());
    }

    protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
    {
        children.AddRange(this.HardwareLayer.GetChildren());
    }

    /// <summary>
    /// Adds nothing, so no children are reported as owned by this node.
    /// </summary>
    protected override void GetOwnedChildren(List<IConfigurationNode> children, ConfigurationView view)
    {
        
    }

    #endregion
}
