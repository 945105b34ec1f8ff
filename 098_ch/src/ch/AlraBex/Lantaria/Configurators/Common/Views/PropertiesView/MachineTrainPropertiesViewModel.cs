using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using Prism.Events;
using Prism.Regions;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView
{
	/// <summary>
	/// View model for <see cref="MachineTrainPropertiesView"/>.
	/// </summary>
	public class MachineTrainPropertiesViewModel : MachineryWithReferenceSpeedViewModel<MachineTrain>
    {
		/// <summary>
		/// initializes a new instance of the <see cref="MachineTrainPropertiesViewModel"/> class with corresponding model
		/// </summary>
		/// <param name="machineTrain"> passed the machineTrain to initialize the model</param>
		public MachineTrainPropertiesViewModel(MachineTrain machineTrain) : base(machineTrain)
        {
            // Goes through the property setter so the value is stored via SetValue, not only
            // handed to the base class.
            Model = machineTrain;
        }

        /// <summary>
        /// Gets or sets the <see cref="MachineTrain"/> instance targeted by this view model.
        /// </summary>
        public sealed override MachineTrain Model
        {
	        get => GetValue<MachineTrain>();
	        set => SetValue(value);
        }
	}
}
