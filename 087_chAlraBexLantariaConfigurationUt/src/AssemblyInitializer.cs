/*
 * Runs this assembly's startup step for IAssemblyInitializer: it registers the validation message
 * and system-defined configuration node providers, initializes the state, rectifier and unit
 * providers, and then sets up the common machine component factories, in that order.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Utils.MachineComponents;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
    public class AssemblyInitializer : IAssemblyInitializer
    {
        #region Public methods

        public void InitializeAssembly()
        {
            LantariaValidationResultMessageProvider.Register();
            SystemDefinedConfigurationNodeProvider.Register();
            StatesDefinitionProvider.Initialize();
            SystemRectifierProvider.Initialize();
            SystemUnitsProvider.Initialize();
            MachineComponentsFactoryFactory.Instance.InitializeCommonFactories();
        }

        #endregion
    }
}
