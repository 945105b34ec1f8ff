/*
 * Holds a code-behind user control and an abstract view model for tacho sensor chain parameters.
 * The view model keeps the chain passed at construction, exposes its transmission parameters and a
 * list of transmission choices, and passes changes of the selected transmission to the derived
 * class.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace Lantaria.Configurators.Common.Views.Sensors;

public partial class TachoSensorChainParameters : UserControl
{
#region Constructors

public TachoSensorChainParameters()
{
	InitializeComponent();
}

#endregion
}

public abstract class TachoSensorChainParametersViewModel : SensorChainParametersViewModel
{
#region Constructors

protected TachoSensorChainParametersViewModel(SensorChain sensorChain)
{
	SensorChain = sensorChain;
}

#endregion

#region Properties

public SensorChain SensorChain { get; }

public ObservableCollection<TachoViewModel> AllPossibleTransmissions { get; set; }

/// <summary>
/// Null when the chain's transmission parameters are not LinearSignalConverterInputParameters.
/// </summary>
public LinearSignalConverterInputParameters TransmissionParameters =>
	SensorChain.TransmissionParameters as LinearSignalConverterInputParameters;

public TachoViewModel SelectedTransmission
{
	get => GetValue<TachoViewModel>(nameof(SelectedTransmission));
	set => SetValue(value, nameof(SelectedTransmission));
}

#endregion

#region Methods

/// <summary>
/// Skips a change whose previous value is null, so the first selection does not trigger
/// HandleSelectedTransmissionChanged. Every later change, including one back to null, does trigger
/// it.
/// </summary>
protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
{
	if (propertyName == nameof(SelectedTransmission) && previousValue != null)
	{
		HandleSelectedTransmissionChanged();
	}
}

public abstract void HandleSelectedTransmissionChanged();

#endregion
}
