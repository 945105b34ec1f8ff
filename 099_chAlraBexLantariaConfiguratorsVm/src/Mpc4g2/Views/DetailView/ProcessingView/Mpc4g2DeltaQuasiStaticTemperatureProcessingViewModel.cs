using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;


#pragma warning disable IDE1006 // Naming Styles

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
	/// <summary>
	/// Defines a view model for all kind of Measurement cards.
	/// </summary>
	/// <seealso cref="Mpc4g2ProtectionSectionViewModel" />
	public class Mpc4g2DeltaQuasiStaticTemperatureProcessingViewModel : Mpc4g2ProtectionSectionViewModel
	{
		#region properties

		/// <summary>
		/// Gets or sets the measurement channel datastructure.
		/// </summary>
		/// <value>
		/// The measurement channel datastructure.
		/// </value>
		public Mpc4g2DualChannel Channel
		{
			get
			{
				return GetValue<Mpc4g2DualChannel>();
			}
			set
			{
				SetValue(value);
			}
		}

		/// <summary>
		/// Gets the single channel slots.
		/// </summary>
		/// <value>
		/// The single channel slots.
		/// </value>
		[DependsOnProperty(nameof(Channel))]
		public IEnumerable<Lantaria.Common.Configuration.Slots.Slot<Mpc4g2Channel>> SingleChannelSlots
		{
			// With no channel the slots are an empty sequence, so a binding never receives null
			// here.
			get { return Channel == null ? Enumerable.Empty<Lantaria.Common.Configuration.Slots.Slot<Mpc4g2Channel>>() : Channel.GetSingleChannelSlots(); }
		}

	    /// <summary>
		/// Gets the measurement processing specialized class.
		/// </summary>
		/// <value>
		/// The measurement processing.
		/// </value>
		[DependsOnProperty(nameof(Channel))]
		public Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock ProcessingBlock
		{
			// Requires a set channel whose processing block is a delta quasi-static temperature
			// block. Unlike SingleChannelSlots there is no null check, so a null channel or a
			// block of another type makes this getter throw.
			get { return (Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock)Channel.ProcessingBlock; }
		}

		#endregion
		#region constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2DeltaQuasiStaticTemperatureProcessingViewModel"/> class.
		/// </summary>
		/// <param name="channel">Measurement Channel datastructure.</param>
		/// <param name="parameters">The <see cref="ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters.IsNonEditableViewModelCreatorParameters"/>.</param>
		public Mpc4g2DeltaQuasiStaticTemperatureProcessingViewModel(Mpc4g2DualChannel channel, ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters.IsNonEditableViewModelCreatorParameters parameters):base(parameters.IsNonEditable)
		{
			// The base constructor runs first and receives only the read-only flag. The channel is
			// assigned afterwards through the property setter.
			Channel = channel;
		}
		#endregion

	}
}
#pragma warning restore IDE1006 // Naming Styles
