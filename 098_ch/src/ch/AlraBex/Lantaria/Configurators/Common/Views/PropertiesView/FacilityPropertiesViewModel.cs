/*
 * View model for a Facility's properties panel; the constructor stores the facility as Model,
 * which is read and written through the inherited GetValue and SetValue property store.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Controls.PropertiesView;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView
{
    public class FacilityPropertiesViewModel : PropertiesViewModel<Facility>
    {
        #region Overridden methods

        public sealed override Facility Model
        {
            get => GetValue<Facility>();
            set => SetValue(value);
        }

        #endregion

        #region Constructors

        public FacilityPropertiesViewModel(Facility facility)
        {
            Model = facility;
        }

        #endregion
    }
}
