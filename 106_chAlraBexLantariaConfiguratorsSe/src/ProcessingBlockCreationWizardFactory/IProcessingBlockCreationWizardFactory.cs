using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ProcessingBlockCreationWizardFactory;

/// <summary>
/// Used to create a processing block and a linked machine component.
/// </summary>
public interface IProcessingBlockCreationWizardFactory
{
    /// <summary>
    /// Used to choose among the wizards that apply to a device.
    /// </summary>
    int Priority { get; }

    /// <summary>
    /// Runs the wizard and returns the location information for the new processing block and its
    /// machine component.
    /// </summary>
    ProcessingAndMachineComponentLocationInfo StartWizard(ISlot targetSlot, DescribedMachineComponent targetComponent);

    /// <summary>
    /// Tells whether this wizard can run for the given device.
    /// </summary>
    bool IsApplicable(IDevice device);
}
