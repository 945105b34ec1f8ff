using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

#pragma warning disable IDE1006 // Naming Styles

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView
{
	/// <summary>
	/// Defines a view model for all kind of Measurement cards.
	/// </summary>
	/// <seealso cref="Mpc4g2ProtectionSectionViewModel" />
	public class Mpc4g2DifferentialExpansionCollarProcessingViewModel : Mpc4g2ProtectionSectionViewModel
	{
		#region properties

		/// <summary>
		/// Gets or sets the measurement channel datastructure.
		/// </summary>
		/// <value>
		/// The measurement channel datastructure.
		/// </value>
		public Mpc4g2SingleChannel Channel
		{
			get
			{
				// ProcessingBlock and DcDomainParameters read this value only through
				// null-conditional access and as-casts. They yield null instead of throwing when
				// no channel is set or the block is of another kind.
				return GetValue<Mpc4g2SingleChannel>();
			}
			set
			{
				SetValue(value);
			}
		}

		/// <summary>
		/// Gets the measurement processing specialized class.
		/// </summary>
		/// <value>
		/// The measurement processing.
		/// </value>
		public Mpc4g2DifferentialExpansionCollarProcessingBlock ProcessingBlock => ((Mpc4g2Channel)Channel)?.ProcessingBlock as Mpc4g2DifferentialExpansionCollarProcessingBlock;

		/// <summary>
		/// Gets the DC (Direct Current) domain parameters for the measurement processing.
		/// </summary>
		/// <value>
		/// The dc domain parameters.
		/// </value>
		public DcDomainParameters DcDomainParameters => (ProcessingBlock as Mpc4g2QuasiStaticProcessingBlock)?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;
		#endregion

		#region constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2DifferentialExpansionCollarProcessingViewModel"/> class.
		/// </summary>
		/// <param name="channel">Measurement Channel datastructure.</param>
		/// <param name="parameters">The <see cref="ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters.IsNonEditableViewModelCreatorParameters"/>.</param>
		public Mpc4g2DifferentialExpansionCollarProcessingViewModel(Mpc4g2SingleChannel channel, ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters.IsNonEditableViewModelCreatorParameters parameters):base(parameters.IsNonEditable)
		{
			// The base constructor gets only the read-only flag, and the channel follows. A null
			// channel is accepted and leaves both derived properties null. DcDomainParameters is
			// also null when protection, its data entity or DC domain parameters are absent.
			Channel = channel;
		}

		#endregion

	}
}
#pragma warning restore IDE1006 // Naming Styles
