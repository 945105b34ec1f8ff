/*
 * Exposes a demodulation provider's method and its moving-RMS window size for editing. It keeps a
 * local copy of the window size in step with the model in both directions. Setting Model moves
 * weak PropertyChanged subscriptions from the old provider and its parameters object to the new
 * ones, then reads the window size again. Changes from the model, meaning a new method, a replaced
 * parameters object or a new WindowSize, refresh the local copy. Local edits of
 * MovingRmsWindowSize are written back only when the parameters are MovingRmsParameters. Method
 * changes are made through a transaction with a localized message.
 */
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Localization.Packages.Demodulation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation.Controls;

public class DemodulationProviderControlViewModel : LantariaViewModelWithTransactionDependency<IDataEntityDomainOwnerDemodulationProvider>
{
    /// <summary>
    /// Holds the parameters instance that currently has a handler attached. Unsubscribing then
    /// targets that instance even after the provider has replaced its parameters.
    /// </summary>
    private IDemodulationMethodParameters _demodulationMethodParameters;

    #region Overrides of LantariaViewModelWithDependenciesBase<IDataEntityDomainOwnerDemodulationProvider>

    /// <summary>
    /// Going through GetValue/SetValue makes a new Model reach HandleAfterNewValueSet, where the
    /// subscriptions are moved.
    /// </summary>
    public override IDataEntityDomainOwnerDemodulationProvider Model
    {
        get => GetValue<IDataEntityDomainOwnerDemodulationProvider>();
        set => SetValue(value);
    }

    #endregion

    /// <summary>
    /// Those values are required to fill the dropdown for demodulation selection.
    /// </summary>
    public IEnumerable<DemodulationMethod> AvailableDemodulationMethods => new[]
    {
        DemodulationMethod.MovingRms, DemodulationMethod.HilbertTransform
    };

    /// <summary>
    /// The demodulation method.
    /// </summary>
    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(IDemodulationProvider.DemodulationMethod))]
    public DemodulationMethod DemodulationMethod
    {
        // Falls back to Undefined while no model is assigned.
        get => Model?.DemodulationMethod ?? DemodulationMethod.Undefined;
        set
        {
            // With no model the assignment is dropped and no transaction is made.
            if (Model == null) return;
            // The old value is read before the change so the message can name both the previous
            // and the new method.
            var oldValue = Model.DemodulationMethod;
            // The assignment runs inside the transaction wrapper. The message is built from the
            // localized pattern with the old value and the new value as arguments.
            WrapChangeInTransactionWithCustomMessage(() => Model.DemodulationMethod = value,
                string.Format(Localization.Packages.Demodulation.Demodulation.DemodulationMethodChanged, oldValue, value));
        }
    }

    /// <summary>
    /// The parameter to the moving RMS
    /// </summary>
    public int MovingRmsWindowSize
    {
        // Stored in the view model, not read live from the model. UpdateMovingRmsWindowSize fills
        // it, and HandleAfterNewValueSet writes it back.
        get => GetValue<int>();
        set => SetValue(value);
    }

    /// <summary>
    /// The upper limit of the low pass cut off frequency.
    /// </summary>
    public PhysicalValue LowPassCutoffFrequencyUpperLimit
    {
        // Filled from the owning control's dependency property callback.
        get => GetValue<PhysicalValue>();
        set => SetValue(value);
    }

    /// <inheritdoc />
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // The base handling runs first, before the subscriptions are rewired or the value is
        // written back.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        switch (propertyName)
        {
            case nameof(Model):
                // Previous is null on the first assignment, so there is nothing to detach.
                if (previousValue is IDataEntityDomainOwnerDemodulationProvider previous)
                {
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(previous, nameof(INotifyPropertyChanged.PropertyChanged), OnDemodulationProviderPropertyChanged);
                    // Detaches from the stored instance rather than
                    // previous.DemodulationMethodParameters, because the provider may have swapped
                    // its parameters since the handler was attached.
                    UnregisterDemodulationParametersEvents();
                }

                if (newValue is IDataEntityDomainOwnerDemodulationProvider newProvider)
                {
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(newProvider, nameof(INotifyPropertyChanged.PropertyChanged), OnDemodulationProviderPropertyChanged);
                    RegisterDemodulationParametersEvents(newProvider.DemodulationMethodParameters);
                }

                // Runs even when the new model is null. No MovingRms parameters are found then, so
                // MovingRmsWindowSize keeps its last value.
                UpdateMovingRmsWindowSize();
                break;
            case nameof(MovingRmsWindowSize):
                // When the method uses parameters of another type, the local window size is kept
                // but not written anywhere.
                if (Model?.DemodulationMethodParameters is MovingRmsParameters parameters)
                {
                    parameters.WindowSize = MovingRmsWindowSize;
                }
                break;
        }
    }

    private void RegisterDemodulationParametersEvents(IDemodulationMethodParameters demodulationMethodParameters)
    {
        // Stored first so that a later unregister reaches exactly this object.
        _demodulationMethodParameters = demodulationMethodParameters;
        WeakEventManager<INotifyPropertyChanged,PropertyChangedEventArgs>.AddHandler(demodulationMethodParameters, nameof(INotifyPropertyChanged.PropertyChanged), OnDemodulationMethodParametersPropertyChanged);
    }
    private void UnregisterDemodulationParametersEvents()
    {
        // The null check makes a second unregister, or one with nothing attached, do nothing.
        if (_demodulationMethodParameters != null)
        {
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(_demodulationMethodParameters, nameof(INotifyPropertyChanged.PropertyChanged), OnDemodulationMethodParametersPropertyChanged);
            _demodulationMethodParameters = null;
        }
    }


    private void UpdateMovingRmsWindowSize()
    {
        // Only MovingRmsParameters carry a window size. For other parameter types the field keeps
        // its previous value.
        if (Model?.DemodulationMethodParameters is MovingRmsParameters parameters)
        {
            MovingRmsWindowSize = parameters.WindowSize;
        }
    }

    private void OnDemodulationProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            // After the method changes, the window size is read again so it matches the parameters
            // now in effect.
            case nameof(IDemodulationProvider.DemodulationMethod):
                UpdateMovingRmsWindowSize();
                break;
            case nameof(IDemodulationProvider.DemodulationMethodParameters):
                // The provider replaced its parameters object, so the handler moves from the
                // stored old instance to the new one, read from Model.
                UnregisterDemodulationParametersEvents();
                RegisterDemodulationParametersEvents(Model.DemodulationMethodParameters);
                break;
        }
    }
    private void OnDemodulationMethodParametersPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Other parameter properties do not affect anything this view model shows.
        if (e.PropertyName == nameof(MovingRmsParameters.WindowSize))
        {
            UpdateMovingRmsWindowSize();
        }
    }
}
