/*
 * Exposes one live-data time-range configuration model to the view. Each property reads and writes
 * straight through to the current Model; reads fall back to default values and writes are dropped
 * while no model is set. Change notifications from the model are re-raised from this view model
 * with empty arguments, so listeners only need to hold this object even when the model behind it
 * is swapped.
 */
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria;
using System;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange
{
    public class LiveDataTimeRangeSingleConfigurationViewModel
    {
        public event EventHandler<LiveDataTimeRangeSingleConfigurationViewModel, EventArgs> ConfigurationChanged;

        private LiveDataTimeRangeSingleConfigurationModel m_model;

        public LiveDataTimeRangeSingleConfigurationModel Model
        {
            get => m_model;
            // Detaching from the old model before storing the new one stops a replaced model from
            // still raising through this view model, and assigning the same model again leaves
            // exactly one handler attached.
            set
            {
                if (m_model != null)
                    m_model.ConfigurationChanged -= OnConfigurationChanged;

                m_model = value;
                if (m_model != null)
                    m_model.ConfigurationChanged +=
                        OnConfigurationChanged;
            }
        }

        private void OnConfigurationChanged(LiveDataTimeRangeSingleConfigurationModel sender, EventArgs args)
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Built from the interval count and unit and converted to TimeSpan through Duration; with
        /// no model both parts read as their defaults.
        /// </summary>
        public TimeSpan UpdateRate => new Duration(IntervalNumberOfItems, IntervalDurationUnit);

        public bool IsDataLoadedForANumberOfItems
        {
            get => Model != null && Model.IsDataLoadedForANumberOfItems;
            // Writes made without a model are ignored, so a later read returns false rather than
            // the value written.
            set
            {
                if (Model != null)
                    Model.IsDataLoadedForANumberOfItems = value;
            }
        }

        public Duration DurationToLoad
        {
            get => Model?.DurationToLoad ?? default;
            set
            {
                if (Model != null)
                    Model.DurationToLoad = value;
            }
        }

        public int NumberOfItemsToLoad
        {
            get => Model?.NumberOfItemsToLoad ?? default;
            set
            {
                if (Model != null)
                    Model.NumberOfItemsToLoad = value;
            }
        }

        public DurationUnit IntervalDurationUnit
        {
            get => Model?.IntervalDurationUnit ?? default;
            set
            {
                if (Model != null)
                    Model.IntervalDurationUnit = value;
            }
        }

        public int IntervalNumberOfItems
        {
            get => Model?.IntervalNumberOfItems ?? default;
            set
            {
                if (Model != null)
                    Model.IntervalNumberOfItems = value;
            }
        }
    }
}
