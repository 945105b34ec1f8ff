/*
 * Holds the tachometer parameters editor for a composed sensor chain. The offered transmissions
 * come from the options of the chain's conditioner, one entry per output units group. Choosing a
 * transmission switches the conditioner to the option whose default output unit matches, and its
 * parameters are reset. The list is rebuilt whenever the galvanic separator configuration reports
 * that its sensor components changed, and the selection is re-matched to the current sensitivity
 * unit.
 */
using ch.AlraBex.Lantaria.Collections;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ComponentConfiguration = ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration;
using JetBrains.Annotations;
using Prism;


namespace Lantaria.Configurators.Common.Views.Sensors;

/// <summary>
/// Interaction logic for TachoComposedSensorChainParameters.xaml
/// </summary>
public partial class TachoComposedSensorChainParameters
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TachoComposedSensorChainParameters"/> class.
    /// </summary>
    public TachoComposedSensorChainParameters()
    {
        InitializeComponent();
    }
}

public class TachoComposedSensorChainParametersViewModel : TachoSensorChainParametersViewModel
{
    /// <summary>
    /// Set while UpdateTransmissionElements assigns the selection, so that re-matching does not
    /// count as a user choice that resets the conditioner parameters.
    /// </summary>
    private bool _updating;

    public TachoComposedSensorChainParametersViewModel([NotNull] ComposedSensorChain sensorChain) : base(sensorChain)
    {
        // The collection must exist before UpdateTransmissionElements, which clears and refills
        // it.
        AllPossibleTransmissions = new ObservableCollection<TachoViewModel>();
        UpdateTransmissionElements();
        RegisterSensorChainEvents();
    }

    /// <summary>
    /// This hides the base property with a typed view. The cast holds because the constructor
    /// accepts only a ComposedSensorChain.
    /// </summary>
    public new ComposedSensorChain SensorChain => (ComposedSensorChain)base.SensorChain;

    public override void HandleSelectedTransmissionChanged()
    {
        if (SelectedTransmission != null && !_updating)
        {
            // With no conditioner the whole expression is null and nothing changes. Otherwise the
            // first available option whose default output unit equals the selected transmission's
            // unit is taken.
            var conditionerOption = SensorChain.ConditionerConfiguration.Conditioner
                ?.GetAvailableOptions(SensorChain, false)
                .FirstOrDefault(o => Equals(o.DefaultParameters.OutputUnit, SelectedTransmission.Value?.OutputSensitivityUnit));

            if(conditionerOption != null)
            {
                SensorChain.ConditionerConfiguration.SetConditionerOptionAndResetParameters(conditionerOption);
            }
        }
    }

    /// <summary>
    /// The weak subscription lets this view model be collected while the configuration is still
    /// alive.
    /// </summary>
    private void RegisterSensorChainEvents()
    {
        // A null separator configuration has nothing to watch, and the weak event manager would
        // take a null source for a static event.
        if (SensorChain.GalvanicSeparatorConfiguration != null)
        {
            WeakEventManager<ComponentConfiguration.GalvanicSeparatorConfiguration, EventArgs>.AddHandler(
                SensorChain.GalvanicSeparatorConfiguration,
                nameof(ComponentConfiguration.GalvanicSeparatorConfiguration.AllSensorComponentsChanged),
                OnGalvanicSeparatorConfigurationGalvanicSeparatorChanged);
        }
    }

    private void OnGalvanicSeparatorConfigurationGalvanicSeparatorChanged(object sender, EventArgs e)
    {
        UpdateTransmissionElements();
    }

    /// <summary>
    /// Each rebuild clears the list before refilling it, so entries from an earlier conditioner
    /// never remain.
    /// </summary>
    private void UpdateTransmissionElements()
    {
        AllPossibleTransmissions.Clear();

        // GroupBy keeps only the first sensitivity of each units group. For example, three linear
        // options whose output units fall into two units groups yield two transmission entries.
        var elements =  SensorChain.ConditionerConfiguration.Conditioner?
            .GetAvailableOptions(SensorChain, false)
            .Select(o => o.DefaultParameters)
            .OfType<LinearSignalConverterDefaultParameters>()
            .GroupBy(p => p.Sensitivity?.OutputSensitivityUnit.UnitsGroup)
            .Select(g => new TachoViewModel(g.First().Sensitivity))
            .ToArray();

        // The query is null when the chain has no conditioner. The list then stays empty and the
        // selection below becomes null.
        if ( elements != null )
        {
            AllPossibleTransmissions.AddRange(elements);
        }

        try
        {
            _updating = true;
            // Picks the first entry whose units group contains the current sensitivity unit, or
            // null if none does.
            SelectedTransmission = AllPossibleTransmissions.FirstOrDefault(
                    t => t.Value?.OutputSensitivityUnit.UnitsGroup.Units.Contains(TransmissionParameters.Sensitivity?.OutputSensitivityUnit)==true );
        }
        finally
        {
            // The finally block resets the flag even if the setter throws, so later user
            // selections are still handled.
            _updating = false;
        }
       
    }
}
