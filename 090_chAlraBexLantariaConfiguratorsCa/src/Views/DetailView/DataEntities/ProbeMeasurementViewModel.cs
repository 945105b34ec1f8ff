/*
 * Builds a display string naming a probe's active static data entities and keeps it current.
 * Setting HydroProbeBase runs HandleAfterNewValueSet, which moves the PropertyChanged handler from
 * the old probe's entities to the new probe's entities and then rebuilds MeasurementsText. Later
 * property changes on any subscribed entity rebuild the text again.
 */
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView.DataEntities;

public class ProbeMeasurementViewModel : LantariaViewModel
{
    public IHydroProbeBase HydroProbeBase
    {
        get => GetValue<IHydroProbeBase>();
        set => SetValue(value);
    }

    public string MeasurementsText
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(HydroProbeBase))
        {
            // Unsubscribing the old probe's entities stops their edits from rewriting this text
            // and ends their events' reference to this view model.
            if (previousValue is IHydroProbeBase previousValueProbe)
            {
                foreach (var hydroDataEntity in previousValueProbe.HydroDataEntities)
                {
                    hydroDataEntity.PropertyChanged -= OnHydroDataEntityPropertyChanged;
                }
            }

            if (newValue is IHydroProbeBase newValueProbe)
            {
                foreach (var hydroDataEntity in newValueProbe.HydroDataEntities)
                {
                    hydroDataEntity.PropertyChanged += OnHydroDataEntityPropertyChanged;
                }
            }

            UpdateMeasurementText();
        }
    }

    private void UpdateMeasurementText()
    {
        if (HydroProbeBase != null)
        {
            // Only active HydroStaticDataEntity items are listed, but a change on any subscribed
            // entity, such as toggling IsActive, triggers this rebuild.
            var staticDataEntities = HydroProbeBase.HydroDataEntities.OfType<HydroStaticDataEntity>().Where(hde => hde.IsActive).ToArray();
            // For example, active names "A" and "B" with list separator "," give "A, B". No active
            // entities give the localized no-measurements text.
            MeasurementsText = staticDataEntities.Any()
                ? string.Join(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ", staticDataEntities.Select(de => de.Name))
                : Measurements.NoMeasurements;
        }
        else
        {
            // With no probe, the text is empty rather than the no-measurements text.
            MeasurementsText = string.Empty;
        }
    }

    private void OnHydroDataEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        UpdateMeasurementText();
    }
}
