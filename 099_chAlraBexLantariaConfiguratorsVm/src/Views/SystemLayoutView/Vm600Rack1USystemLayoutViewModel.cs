/*
 * Rack-specific layout view model that reports ViewContextProvider.LayoutView as its view context.
 * It forwards the rack, creator parameters and environment service unchanged to the generic
 * Vm600SystemLayoutViewModel base, which does all other work.
 */
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    public class Vm600Rack1USystemLayoutViewModel: Vm600SystemLayoutViewModel<Vm600Rack1U>
    {

        #region Properties

        public override ViewContext ViewContext => ViewContextProvider.LayoutView;

        #endregion
        #region Ctor

        public Vm600Rack1USystemLayoutViewModel(Vm600Rack1U vm600Rack1U,
            SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters,
            IApplicationEnvironmentService applicationEnvironmentService) 
            : base(vm600Rack1U, systemLayoutViewModelCreatorParameters, applicationEnvironmentService)
        {

        }

        #endregion
        
    }
}
