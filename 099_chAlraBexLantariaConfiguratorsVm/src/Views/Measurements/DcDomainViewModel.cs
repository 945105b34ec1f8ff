using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.Measurements;

public class DcDomainViewModel : LantariaViewModel
{
   public LantariaViewModel DomainParametersViewModel { get; }

   public DcDomainViewModel( MeasurementContainer measurementContainer, MeasurementViewModelParameters parameters, IViewModelRegisterService viewModelRegisterService )
   {
      this.DomainParametersViewModel = viewModelRegisterService.GetViewModel( ViewContextProvider.DetailsView, ( (IDomainStaticDataEntity)measurementContainer.DataEntity ).DomainParameters, parameters );
   }
}
