/*
 * Holds a DcDomainWithMidRangeParameters object and an editability flag for the measurement
 * editor, both read and written through the base view model's GetValue and SetValue. The
 * constructor takes the flag from the shared measurement parameters.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements
{
    public class DcDomainWithMidRangeViewModel : LantariaViewModel
    {
        public DcDomainWithMidRangeParameters DcDomainParameters
        {
            get => GetValue<DcDomainWithMidRangeParameters>();
            set => SetValue<DcDomainWithMidRangeParameters>( value );
        }

        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue<bool>( value );
        }

        public DcDomainWithMidRangeViewModel(DcDomainWithMidRangeParameters dcDomainWithMidRangeParameters, MeasurementViewModelParameters parameters)
        {
            this.DcDomainParameters = dcDomainWithMidRangeParameters;

            // The flag is copied once here, so a later change to parameters.IsNonEditable is not
            // seen.
            this.IsNonEditable = parameters.IsNonEditable;
        }
    }
}
