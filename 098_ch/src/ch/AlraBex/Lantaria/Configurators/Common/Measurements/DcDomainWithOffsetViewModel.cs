/*
 * Holds plain DcDomainParameters and an editability flag for the measurement editor, both read and
 * written through the base view model's GetValue and SetValue. IsNonEditable is copied once from
 * the shared measurement parameters when the object is built.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.MeasurementsEditor;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements;

public class DcDomainWithOffsetViewModel : LantariaViewModel
{
   public DcDomainParameters DcDomainParameters
   {
      get => GetValue<DcDomainParameters>();
      set => SetValue<DcDomainParameters>( value );
   }

   public bool IsNonEditable
   {
      get => GetValue<bool>();
      set => SetValue<bool>( value );
   }

   public DcDomainWithOffsetViewModel( DcDomainParameters dcDomainParameters, MeasurementViewModelParameters parameters )
   {
      this.DcDomainParameters = dcDomainParameters;

      this.IsNonEditable = parameters.IsNonEditable;
   }
}
