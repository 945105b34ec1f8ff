using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Configurables;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath {
    public partial class ConfigurationNodeTypeProvider : ConfigurationNodeTypeProviderBase {
        /// <summary>
        /// Private so instances are only created through Register.
        /// </summary>
        private ConfigurationNodeTypeProvider() {
            Register(ElementType.MathFunction, typeof(AlgorithmElement));
            Register(ElementType.ProcessData, typeof(ProcessingBlock));
        }
        
        #region Public Methods
        
        /// <summary>
        /// Register the default ConfigurationTemplateProvider. This is called in order to ensure the
        /// ConfigurationTemplateProvider is registered in <see cref="ch.AlraBex.Lantaria.Common.Configuration.Configurables.ConfigurableMemberFinder"/>. Call this somewhere before
        /// any ConfigurationComponents are being method, so the metadata is created.
        /// </summary>
        public static void Register() {
            // Each call registers a new provider instance.
            ConfigurationNodeTypeProviders.Register(new ConfigurationNodeTypeProvider());
        }

        #endregion
    }

}
