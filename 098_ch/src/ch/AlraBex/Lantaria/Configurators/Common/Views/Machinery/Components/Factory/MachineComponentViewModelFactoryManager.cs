using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Factory
{
    public static class MachineComponentViewModelFactoryManager
    {
        private static readonly List<IMachineComponentViewModelFactory> _factories = new List<IMachineComponentViewModelFactory>();

        public static bool TryGetFactory(DescribedMachineComponent machineComponent, bool displayExistingProcessings, out IMachineComponentViewModelFactory factory)
        {
            factory = _factories.Where(f => f.IsApplicable(machineComponent, displayExistingProcessings)).OrderByDescending(f => f.Priority).FirstOrDefault();
            return factory != null;
        }
    }
}
