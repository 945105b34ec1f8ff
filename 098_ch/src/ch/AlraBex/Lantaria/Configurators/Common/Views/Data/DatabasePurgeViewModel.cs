/*
 * Wraps a DataPurge model as DatabasePurge for binding and exposes a one-month minimum online
 * database time span, which is created anew on every read.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class DatabasePurgeViewModel : LantariaViewModel
    {
        public DataPurge DatabasePurge { get; }

        public static Duration MinOnlineDatabaseTimeSpan => new Duration(1, DurationUnit.Month);

        public DatabasePurgeViewModel(DataPurge dataPurge)
        {
            DatabasePurge = dataPurge;
        }
    }
}
