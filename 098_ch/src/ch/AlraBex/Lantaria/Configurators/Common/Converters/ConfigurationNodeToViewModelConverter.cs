using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters {

    /// <summary>
    ///     Converter to convert configuration node to view model.
    /// </summary>
    public class ConfigurationNodeToViewModelConverter : IValueConverter {
        private readonly IViewModelRegisterService _viewModelRegisterService;

        /// <summary>
        /// The service is resolved once, from the Prism provider, when XAML creates the converter.
        /// That provider must already be set up at that point.
        /// </summary>
        public ConfigurationNodeToViewModelConverter() {
            this._viewModelRegisterService = PrismServiceProvider.Instance.GetService<IViewModelRegisterService>();
        }

        #region IValueConverter Members
        /// <inheritdoc />
        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture) {
            // value will be the node we want to convert to view model
            var node = value as IConfigurationNodeChild;
            // The parameter decides the call: a bare ViewContext, or a parameter object that also
            // carries creator parameters.
            if (parameter is ViewContext vc) {
                // A value that is not an IConfigurationNodeChild gives null in both branches.
                if (node == null) {
                    return null;
                }
                return _viewModelRegisterService.GetViewModel(vc, node, null);
            }else if (parameter is ConfigurationNodeToViewModelParameter cnvmp) {
                if (node == null) {
                    return null;
                }

                // Get view model for view context and node.
                return _viewModelRegisterService.GetViewModel(cnvmp.ViewContext, node, cnvmp.Parameters);
            }

            // Any other parameter type, including null, gives no view model.
            return null;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture) {
            // We do not need to convert back.
            return null;
        }
        #endregion
    }

}
