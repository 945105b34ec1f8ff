/*
 * View model for a MachineComponent's properties panel; the constructor stores the component as
 * Model, read and written through the inherited GetValue and SetValue store, and the sealed
 * override keeps subclasses from replacing that accessor.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Controls.PropertiesView;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView
{
    public class GenericMachineComponentPropertiesViewModel : PropertiesViewModel<MachineComponent>
    {
        #region Overridden methods

        public sealed override MachineComponent Model
        {
            get => GetValue<MachineComponent>();
            set => SetValue(value);
        }

        #endregion

        #region Constructors

        public GenericMachineComponentPropertiesViewModel(MachineComponent machineComponent)
        {
            Model = machineComponent;
        }

        #endregion
    }
}
