/*
 * Declares a factory with a priority that checks whether it applies to a described machine
 * component, given whether existing processings are shown, and builds its view model.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Factory
{
    public interface IMachineComponentViewModelFactory
    {
        int Priority { get; }

        bool IsApplicable(DescribedMachineComponent machineComponent, bool displayExistingProcessings);

        MachineComponentViewModel CreateMachineComponentViewModel(DescribedMachineComponent machineComponent);
    }
}
