/*
 * Presents one dual channel's rotor-expansion dual-taper processing settings for the detail view.
 * Channel lives in the base class's property store, and the slot list and processing block derive
 * from it and refresh when Channel changes. A command opens an initial gap calculator dialog on
 * the block's protection section.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2RotorExpansionDualTaperViewModel : Mpc4g2ProtectionSectionViewModel
{
	private readonly IDialogService _dialogService;

	public Mpc4g2DualChannel Channel
	{
		get
		{
			return GetValue<Mpc4g2DualChannel>("Channel");
		}
		set
		{
			SetValue(value, "Channel");
		}
	}

	[DependsOnProperty("Channel")]
	public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots
	{
		get
		{
			// With no channel, an empty sequence is returned so bindings never receive null.
			if (Channel == null)
			{
				return Enumerable.Empty<Slot<Mpc4g2Channel>>();
			}
			return Channel.GetSingleChannelSlots();
		}
	}

	/// <summary>
	/// The cast throws if the channel's block is of another type.
	/// </summary>
	[DependsOnProperty("Channel")]
	public Mpc4g2RotorExpansionDualTaperProcessingBlock ProcessingBlock => (Mpc4g2RotorExpansionDualTaperProcessingBlock)Channel.ProcessingBlock;

	/// <summary>
	/// Yields null when the processing block is null.
	/// </summary>
	public Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection ProcessingBlockProtectionSection => ProcessingBlock?.Protection;

	public DelegateCommand OpenInitialGapCalculatorCommand
	{
		get
		{
			return GetValue<DelegateCommand>("OpenInitialGapCalculatorCommand");
		}
		set
		{
			SetValue(value, "OpenInitialGapCalculatorCommand");
		}
	}

	public Mpc4g2RotorExpansionDualTaperViewModel(Mpc4g2DualChannel channel, IDialogService dialogService, IsNonEditableViewModelCreatorParameters parameters)
		: base(parameters.IsNonEditable)
	{
		_dialogService = dialogService;
		Channel = channel;
		OpenInitialGapCalculatorCommand = new DelegateCommand(OpenInitialGapCalculator);
	}

	private void OpenInitialGapCalculator()
	{
		// The section is read when the command runs, so a later Channel change is reflected.
		_dialogService.ShowCustomDialog(new Mpc4g2InitialGapCalculatorViewModel(ProcessingBlockProtectionSection));
	}
}
