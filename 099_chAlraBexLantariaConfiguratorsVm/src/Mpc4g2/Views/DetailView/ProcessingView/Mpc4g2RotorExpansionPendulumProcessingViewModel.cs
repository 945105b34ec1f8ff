/*
 * A view model for an expansion pendulum processing block that holds a protection section and four
 * text values for display. Each property reads and writes through the base class's GetValue and
 * SetValue, keyed by its own name. The constructor passes the non-editable flag to the base and
 * stores the section.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public class Mpc4g2RotorExpansionPendulumProcessingViewModel : Mpc4g2ProtectionSectionViewModel
{
	public Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase ProcessingBlockProtectionSection
	{
		get
		{
			// The key string must match the one used in the setter, or reads and writes would
			// reach different entries.
			return GetValue<Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase>("ProcessingBlockProtectionSection");
		}
		set
		{
			SetValue(value, "ProcessingBlockProtectionSection");
		}
	}

	public string ExpansionRangeText
	{
		get
		{
			return GetValue<string>("ExpansionRangeText");
		}
		set
		{
			SetValue(value, "ExpansionRangeText");
		}
	}

	public string ExpansionText
	{
		get
		{
			return GetValue<string>("ExpansionText");
		}
		set
		{
			SetValue(value, "ExpansionText");
		}
	}

	public string ExpansionDescription
	{
		get
		{
			return GetValue<string>("ExpansionDescription");
		}
		set
		{
			SetValue(value, "ExpansionDescription");
		}
	}

	public string SensorMountingDescription
	{
		get
		{
			return GetValue<string>("SensorMountingDescription");
		}
		set
		{
			SetValue(value, "SensorMountingDescription");
		}
	}

	public Mpc4g2RotorExpansionPendulumProcessingViewModel(Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase protectionSection, IsNonEditableViewModelCreatorParameters parameters)
		: base(parameters.IsNonEditable)
	{
		// Assigning through the property routes the section into the base store by the same key.
		ProcessingBlockProtectionSection = protectionSection;
	}
}
