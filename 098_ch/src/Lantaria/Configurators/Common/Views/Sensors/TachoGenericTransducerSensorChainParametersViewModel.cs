using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public class TachoGenericTransducerSensorChainParametersViewModel : TachoSensorChainParametersViewModel
{
    public TachoGenericTransducerSensorChainParametersViewModel(GenericTransducerSensorChain sensorChain) : base(sensorChain)
    {
        AllPossibleTransmissions = new ObservableCollection<TachoViewModel>();
        if (TransmissionParameters?.Sensitivity != null)
        {
            var transmission = new TachoViewModel(TransmissionParameters.Sensitivity);
            AllPossibleTransmissions.Add(transmission);
            SelectedTransmission = transmission;
        }
    }

    public override void HandleSelectedTransmissionChanged()
    {
        if (SelectedTransmission != null && TransmissionParameters != null)
        {
            TransmissionParameters.Sensitivity = SelectedTransmission.Value;
        }
    }
}
