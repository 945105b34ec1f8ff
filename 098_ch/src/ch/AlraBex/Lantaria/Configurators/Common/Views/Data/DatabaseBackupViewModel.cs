/*
 * Wraps a DatabaseBackup model for binding and exposes a one-day minimum periodicity, which is
 * built as a new Duration on each read.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class DatabaseBackupViewModel : LantariaViewModel
    {
        public DatabaseBackup DatabaseBackup { get; }

        public static Duration MinPeriodicity => new Duration(1, DurationUnit.Day);

        public DatabaseBackupViewModel(DatabaseBackup databaseBackup)
        {
            DatabaseBackup = databaseBackup;
        }
    }
}
