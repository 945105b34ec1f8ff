/*
 * Holds the properties editor for a composed sensor chain: a code-behind view and its view model.
 * The view model offers the compatible transducers, conditioners and galvanic separators as
 * selectable lists and writes each selection back into the chain's component configurations.
 * Picking a transducer rebuilds both dependent lists, because compatibility is computed from the
 * chain's current components. Picking a conditioner rebuilds only the separator list. The
 * parameters sub-editor is chosen through SensorChainsParametersEditorViewModelFactoryFactory.
 * While the constructor runs, a flag keeps the selection hooks from writing into the chain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using JetBrains.Annotations;
using Prism;

namespace Lantaria.Configurators.Common.Views.Sensors;

/// <summary>
/// Interaction logic for ComposedSensorChainProperties.xaml
/// </summary>
public partial class ComposedSensorChainProperties
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ComposedSensorChainProperties"/> class.
    /// </summary>
    public ComposedSensorChainProperties()
    {
        InitializeComponent();
    }
}

/// <summary>
/// Each selection is pushed into the ComposedSensorChain as soon as it changes. The lists are
/// rebuilt in place so that bound views keep the same collection instances.
/// </summary>
public class ComposedSensorChainPropertiesViewModel : SensorChainPropertiesViewModel
{
    /// <summary>
    /// This entry's Value is the default separator. It is always the first entry in the separator
    /// list, so a chain without a separator still has an entry to match.
    /// </summary>
    private readonly GalvanicSeparatorViewModel _noneGalvanicSeparator;
    /// <summary>
    /// A conditioner entry whose Value is the default. It is offered only when no compatible
    /// conditioner exists.
    /// </summary>
    private readonly ConditionerViewModel _noneConditioner;
    /// <summary>
    /// True only during construction. It lets the constructor assign the selection properties
    /// without the change hooks writing those values back into the chain.
    /// </summary>
    private readonly bool _initializing;

    /// <exception cref="T:System.ArgumentNullException">
    /// 	<paramref name="composedSensorChain"/> is <languageKeyword>null</languageKeyword>
    /// </exception>
    public ComposedSensorChainPropertiesViewModel([NotNull] ComposedSensorChain composedSensorChain)
    {
        _initializing = true;

        ComposedSensorChain = composedSensorChain ?? throw new ArgumentNullException(nameof(composedSensorChain));
        Title = ch.AlraBex.Lantaria.Localization.Packages.Common.SensorChains.AlraBex_Sensor_System_Properties_Text;

        // GetFactory returns null when no registered factory applies, so this call needs a chain
        // that one of them accepts.
        ParametersViewModel = SensorChainsParametersEditorViewModelFactoryFactory.GetFactory(composedSensorChain)
            .CreateSensorChainParametersViewModel(composedSensorChain);

        _noneConditioner = new ConditionerViewModel(default);
        _noneGalvanicSeparator = new GalvanicSeparatorViewModel(default);

        // This is a deferred LINQ query, so the transducer catalogue is filtered again by the
        // chain's sensor family each time it is enumerated.
        AllCompatibleTransducers = Transducers.AllTransducers.Where(t => t.SensorFamily.Equals(SensorChain.SensorFamily));
        AllCompatibleGalvanicSeparators = new ObservableCollection<GalvanicSeparatorViewModel> { _noneGalvanicSeparator};
        AllCompatibleConditioner = new ObservableCollection<ConditionerViewModel>{ _noneConditioner};

        // The separator reset uses Single, so the chain's current separator must match exactly one
        // offered entry, or InvalidOperationException is thrown; a conditioner without a matching
        // entry leaves the conditioner selection empty.
        ResetGalvanicSeparator();
        ResetConditioner();

        // This is assigned last, after both lists are filled, and still under the initializing
        // flag, so it only reflects the chain's current transducer.
        SelectedTransducer = ComposedSensorChain.TransducerConfiguration.Transducer;
        _initializing = false;
    }

    public override SensorChain SensorChain => ComposedSensorChain;

    public ComposedSensorChain ComposedSensorChain { get; }

    [ChildErrorAware]
    public SensorChainParametersViewModel ParametersViewModel
    {
        get => GetValue<SensorChainParametersViewModel>();
        set => SetValue(value);
    }

    public IEnumerable<Transducer> AllCompatibleTransducers
    {
        get => GetValue<IEnumerable<Transducer>>();
        set => SetValue(value);
    }

    public ObservableCollection<ConditionerViewModel> AllCompatibleConditioner { get; }
    public ObservableCollection<GalvanicSeparatorViewModel> AllCompatibleGalvanicSeparators { get; }

    /// <summary>
    /// Runs before the new value is stored, so the chain is updated first and the lists rebuilt
    /// from its new components.
    /// </summary>
    protected override void HandleBeforeNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        if (_initializing == false)
        {
            switch (propertyName)
            {
                case nameof(SelectedTransducer):
                    // A null transducer is never written to the chain. The selection changes, but
                    // the configuration keeps its old transducer.
                    if (newValue != null)
                    {
                        ComposedSensorChain.TransducerConfiguration.SetNewTransducer(newValue as Transducer);
                        // A new transducer can change which separators and conditioners are
                        // compatible. Both lists are therefore rebuilt and their selections
                        // re-matched against the chain.
                        ResetGalvanicSeparator();
                        ResetConditioner();
                    }
                    break;
                case nameof(SelectedConditionerViewModel):
                    // The none entry has a null Value and is not written to the chain. Choosing it
                    // keeps the previously configured conditioner.
                    if (newValue is ConditionerViewModel { Value: not null } conditionerViewModel)
                    {
                        ComposedSensorChain.ConditionerConfiguration.SetNewConditioner(conditionerViewModel.Value);
                        ResetGalvanicSeparator();
                    }
                    break;
            }
        }

        base.HandleBeforeNewValueSet(propertyName, previousValue, newValue);
    }

    /// <summary>
    /// The separator is handled after the value is stored because this code reads the new value
    /// from the property getter.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        if (_initializing == false &&
            propertyName == nameof(SelectedGalvanicSeparatorViewModel) &&
            SelectedGalvanicSeparatorViewModel != null)
        {
            // The none entry passes its default Value here, so selecting it writes the default
            // separator into the chain.
            ComposedSensorChain.GalvanicSeparatorConfiguration.SetNewGalvanicSeparator(SelectedGalvanicSeparatorViewModel.Value);
        }

        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
    }
    public Transducer SelectedTransducer
    {
        get => GetValue<Transducer>();
        set => SetValue(value);
    }

    public ConditionerViewModel SelectedConditionerViewModel
    {
        get => GetValue<ConditionerViewModel>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(SelectedConditionerViewModel))]
    public bool IsSelectedConditionerDataSheetVisible => Equals(SelectedConditionerViewModel?.Value, default(Conditioner)) == false;

    public GalvanicSeparatorViewModel SelectedGalvanicSeparatorViewModel
    {
        get => GetValue<GalvanicSeparatorViewModel>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(SelectedGalvanicSeparatorViewModel))]
    public bool IsGalvanicSeparatorDataSheetVisible => Equals(SelectedGalvanicSeparatorViewModel?.Value, default(GalvanicSeparator)) == false;

    /// <summary>
    /// Rebuilds the separator list from the chain's current components and selects the entry that
    /// matches the configured separator.
    /// </summary>
    private void ResetGalvanicSeparator()
    {
        AllCompatibleGalvanicSeparators.Clear();
        // The none entry is put back first, so a chain without a separator always finds a matching
        // entry.
        AllCompatibleGalvanicSeparators.Add(_noneGalvanicSeparator);

        foreach (var compatibleGalvanicSeparators in GalvanicSeparators.AllGalvanicSeparators.Where(s => s.IsCompatibleToSensorComponents(ComposedSensorChain)))
        {
            var gvp = new GalvanicSeparatorViewModel(compatibleGalvanicSeparators);
            AllCompatibleGalvanicSeparators.Add(gvp);
        }

        SelectedGalvanicSeparatorViewModel = AllCompatibleGalvanicSeparators.Single(gs => Equals(gs.Value, ComposedSensorChain?.GalvanicSeparatorConfiguration?.GalvanicSeparator));
    }

    private void ResetConditioner()
    {
        // Unlike the separator list, the none entry is added only when the catalogue yields no
        // compatible conditioner.
        AllCompatibleConditioner.Clear();

        foreach (var compatibleConditioner in Conditioners.AllConditioners.Where(s => s.IsCompatibleToSensorComponents(ComposedSensorChain)))
        {
            var cd = new ConditionerViewModel(compatibleConditioner);
            AllCompatibleConditioner.Add(cd);
        }

        if (AllCompatibleConditioner.Any() == false)
        {
            AllCompatibleConditioner.Add(_noneConditioner);
        }

        // SingleOrDefault leaves the selection null when the configured conditioner is not among
        // the compatible ones. It still throws if two entries match it.
        SelectedConditionerViewModel = AllCompatibleConditioner.SingleOrDefault(cc => Equals(cc.Value, ComposedSensorChain?.ConditionerConfiguration?.Conditioner));
    }
}
