using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters {

    /// <summary>
    ///     Class combines the needed parameter for converting configuration node to view model
    /// </summary>
    public class ConfigurationNodeToViewModelParameter {
        /// <summary>
        ///     Gets the <see cref="IViewModelCreatorParameters" />.
        /// </summary>
        public IViewModelCreatorParameters Parameters { get; set; }

        /// <summary>
        ///     Gets the <see cref="ViewContext" />.
        /// </summary>
        public ViewContext ViewContext { get; set; }
    }

}
