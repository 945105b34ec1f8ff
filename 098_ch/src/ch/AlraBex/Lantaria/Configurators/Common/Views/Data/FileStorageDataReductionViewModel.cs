/*
 * View model for file storage data reduction settings. Its Model is set from the view's dependency
 * property, and its static bounds convert the minimum and maximum TimeSpans of
 * DataReductionOptions into Durations once per type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class FileStorageDataReductionViewModel : LantariaViewModelWithDependencies<OfflineDataStorage>
    {
        public override OfflineDataStorage Model
        {
            get => GetValue<OfflineDataStorage>();
            set => SetValue(value);
        }

        public static Duration MinReductionDuration { get; } = Duration.FromTimeSpan(DataReductionOptions.MinDuration);

        public static Duration MaxReductionDuration { get; } = Duration.FromTimeSpan(DataReductionOptions.MaxDuration);   
    }
}
