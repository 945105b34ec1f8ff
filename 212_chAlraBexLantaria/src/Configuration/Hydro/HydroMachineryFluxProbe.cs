/*
 * Wraps an OldHydroFluxProbe, held in HardwareProbe, as a configuration node for the machinery
 * view. Parent, Name, Description, the activation state and the children are read from the wrapped
 * probe, and Parent is also written to it, so HardwareProbe must be set before these members are
 * used. In the machinery view the node sits under the generator reached through the probe's
 * OldHydroProcessing. In every other view it sits under that processing block itself. Removing the
 * probe's input channel from "Points" also clears the probe's channel and waveform.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Utils;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using SerializationTokens = ch.AlraBex.Lantaria.Common.Configuration.SerializationTokens;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public class HydroMachineryFluxProbe : MachineryConfigurationNode
{
    #region Persistance
    #region Definition
    /// <summary>
    /// Declares no properties of its own and rebuilds nodes from their id, on top of the base
    /// machinery definition.
    /// </summary>
    public static readonly PersistedElementDefinition<HydroMachineryFluxProbe> PersistanceDefinition = new
        (SerializationTokens.HydroMachineryFluxProbe,
         Enumerable.Empty<IPropertyDefinition<HydroMachineryFluxProbe>>(),
         id => new HydroMachineryFluxProbe(id), MachineryConfigurationNode.PersistanceDefinition,
         "Name", "Hardware Probe");
    #endregion
    #endregion


    #region Node type
    protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.MachineryFluxProbe;
    #endregion


    #region Parents
    public override IConfigurationNode Parent
    {
        // The getter returns null when no probe is set, but the setter dereferences HardwareProbe,
        // so it needs a probe.
        get => this.HardwareProbe?.Parent;
        set => this.HardwareProbe.Parent = value;
    }
    #endregion

    #region Persistance

    public override IElementDefinition ElementDefinition => HydroMachineryFluxProbe.PersistanceDefinition;
    #endregion

    public OldHydroFluxProbe HardwareProbe { get; set; }

    /// <summary>
    /// Null when the probe, its processing block or that block's generator is missing; the callers
    /// below handle null.
    /// </summary>
    public HydroGenerator Generator => this.HardwareProbe?.OldHydroProcessing?.Generator;

    #region Constructor
    public HydroMachineryFluxProbe()
    {
    }

    public HydroMachineryFluxProbe(Guid id) : base(id)
{
}
    #endregion

    #region Props
    /// <summary>
    /// The Name and Description setters discard the value, so these texts can only change on
    /// HardwareProbe itself.
    /// </summary>
    public override string Name { get => this.HardwareProbe.Name; set { } }
    public override ActivationState ActivationState => this.HardwareProbe.ActivationState;
    public override bool IsActive => this.HardwareProbe.IsActive;
    public override string Description { get => this.HardwareProbe.Description; set { } }
    #endregion

    protected override void HandleCollectionChildRemoved(string propertyName, IConfigurationNode[] items)
    {
        base.HandleCollectionChildRemoved(propertyName, items);

        foreach (var child in items)
        {
            // Only removals from the "Points" collection are handled here; any other property name
            // gets just the base handling.
            if (propertyName == "Points")
            {
                if (child is IPoint point)
                {
                    // Acts only when the removed point equals the probe's current input channel.
                    // It clears Waveform before InputChannel, and a probe with no channel is left
                    // alone.
                    if (this.HardwareProbe?.InputChannel != null && this.HardwareProbe.InputChannel.Equals(point))
                    {
                        this.HardwareProbe.Waveform = null;
                        this.HardwareProbe.InputChannel = null;
                    }
                }
            }
        }
    }

    #region Relations
    protected override void GetPoints(List<IPoint> points, List<Guid> doneNodes)
    {
        base.GetPoints(points, doneNodes);

        // The input channel follows the base points and is handed to points.Add through
        // DoIfNotNull.
        this.HardwareProbe.InputChannel.DoIfNotNull(points.Add);
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        // The machinery view returns the generator, which may be null; every other view returns
        // the probe's processing block.
        if (view.Equals(ConfigurationView.Machinery))
        {
            return this.Generator;
        }
        return this.HardwareProbe.OldHydroProcessing;
    }

    protected override void GetParents(List<IConfigurationNode> parents)
    {
        base.GetParents(parents);
        // The generator is appended after the base parents only when the probe-to-generator chain
        // resolves.
        if (Generator != null)
        {
            parents.Add(Generator);
        }
    }

    public override RotationDirection GetMachineryRotationDirection()
    {
        // With no generator, for example when the probe has no processing block, the result is
        // Clockwise.
        return this.Generator?.GetMachineryRotationDirection() ?? RotationDirection.Clockwise;
    }
    #endregion

    #region Children

    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Both overloads ignore the view and copy the probe's children, so this node mirrors the
        // hardware probe's tree.
        children.AddRange(this.HardwareProbe.GetChildren());
    }

    protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
    {
        children.AddRange(this.HardwareProbe.GetChildren());
    }

    /// <summary>
    /// Adds nothing, so no children are reported as owned by this node.
    /// </summary>
    protected override void GetOwnedChildren(List<IConfigurationNode> children, ConfigurationView view)
    {

    }

    #endregion
}
