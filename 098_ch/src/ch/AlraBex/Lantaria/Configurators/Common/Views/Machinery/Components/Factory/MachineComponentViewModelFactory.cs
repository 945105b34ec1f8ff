/*
 * Decides whether one view model type fits a described machine component and, if it does, builds
 * that view model. A caller holding several factories asks each one through IsApplicable, passing
 * whether existing processings should be shown. A match needs an equal descriptor and, unless the
 * display flag is null, a processing state that agrees with that flag.
 * CreateMachineComponentViewModel then builds TVm by reflection, handing it the connection
 * mappings fixed at construction.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Factory;

using System;
using System.Collections.Generic;
using System.Linq;
using Connections;
using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.MachineComponents;
using Lantaria.Common.Configuration.Machinery;

/// <summary>
/// This Machine component view factory
/// </summary>
public class MachineComponentViewModelFactory<TVm> : IMachineComponentViewModelFactory
    where TVm : MachineComponentViewModel
{
    /// <summary>
    /// IsApplicable compares this with the component's Descriptor through Equals, and the
    /// constructor guarantees it is never null.
    /// </summary>
    private readonly MachineComponentDescriptor _referenceMachineComponentDescriptor;
    /// <summary>
    /// Passed unchanged to every view model this factory creates.
    /// </summary>
    private readonly ConnectionDescriptorMappings _connectionDescriptorMappings;
    /// <summary>
    /// Null accepts the component whatever its processings; true and false select the two cases
    /// traced in IsApplicable.
    /// </summary>
    private readonly bool? _displayProcessings;

    /// <summary>
    /// Null puts no restriction on processing node types.
    /// </summary>
    private readonly IEnumerable<ConfigurationNodeType> _compatibleProcessingNodeTypes;

    /// <summary>
    /// Set once from the constructor argument, and 1 when that argument is omitted.
    /// </summary>
    public int Priority
    {
        get;
    }

    public MachineComponentViewModelFactory(MachineComponentDescriptor referenceMachineComponentDescriptor, ConnectionDescriptorMappings connectionDescriptorMappings, bool? displayProcessings, int priority = 1, IEnumerable<ConfigurationNodeType> compatibleProcessingNodeTypes = null)
    {
        this._referenceMachineComponentDescriptor = referenceMachineComponentDescriptor ?? throw new ArgumentNullException(nameof(referenceMachineComponentDescriptor));
        this._connectionDescriptorMappings = connectionDescriptorMappings ?? throw new ArgumentNullException(nameof(connectionDescriptorMappings));
        this._displayProcessings = displayProcessings;
        // A non-empty list is required here because an empty one would make the type check in
        // IsApplicable fail for every point, so the factory could never match. Null is still
        // allowed.
        if (displayProcessings == true && compatibleProcessingNodeTypes != null && !compatibleProcessingNodeTypes.Any())
        {
            throw new ArgumentException("The compatible processing node types must be specified.");
        }

        this._compatibleProcessingNodeTypes = compatibleProcessingNodeTypes;
        this.Priority = priority;
    }

    public bool IsApplicable(DescribedMachineComponent machineComponent, bool displayExistingProcessings)
    {
        // A null component, or one with a different descriptor, yields false.
        if (machineComponent != null && this._referenceMachineComponentDescriptor.Equals(machineComponent.Descriptor))
        {
            // With no display flag, the processing state is not inspected at all.
            if (!this._displayProcessings.HasValue)
            {
                return true;
            }

            // Only points passing the local and downward filter count as existing processings.
            var machinePoints = machineComponent.GetAssociatedPoints(FacilityPointFilter.Local | FacilityPointFilter.Down)
                                                .Values
                                                .ToList();

            // Displays algorithms only if it is requested and if there is existing processings already associated.
            if (displayExistingProcessings && machinePoints.Any() && this._displayProcessings.Value)
            {
                // One point whose Type Is any listed type is enough for a match.
                if (this._compatibleProcessingNodeTypes == null || machinePoints.Select(n => n.Type).Any(n => this._compatibleProcessingNodeTypes.Any(c => n.Is(c))))
                {
                    return true;
                }
            }
            else if (!displayExistingProcessings || !machinePoints.Any())
            {
                // This branch is reached when processings are not to be shown or none exist, and
                // only a false flag matches here. With displayExistingProcessings true, points
                // present and a false flag, neither return is reached and the result is false.
                if (this._displayProcessings == false)
                {
                    // Force not selection of this factory
                    return true;
                }
            }
        }

        return false;
    }

    /// <inheritdoc />
    public MachineComponentViewModel CreateMachineComponentViewModel(DescribedMachineComponent machineComponent)
    {
        // TVm needs a public constructor taking a DescribedMachineComponent and a
        // ConnectionDescriptorMappings in that order, or Activator throws MissingMethodException
        // at run time.
        return (MachineComponentViewModel)Activator.CreateInstance(typeof(TVm), machineComponent, this._connectionDescriptorMappings);
    }
}
