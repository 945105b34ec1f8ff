#region Using directives

using ch.AlraBex.Lantaria.DataManagement.Common.Backup;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement
{
    /// <summary>
    /// Represents an Lantaria.DataManagement plugin.
    /// </summary>
    public sealed class BackupPlugin 
    {
        /// <summary>
        /// Gets the data repository backup factory for the supported data repository types.
        /// </summary>
        /// <value>
        /// The data repository backup factory.
        /// </value>
        public IDataRepositoryBackupFactory DataRepositoryBackupFactory { get; }

        /// <summary>
        /// The factory is stored without a null check, so a null factory is accepted.
        /// </summary>
        public BackupPlugin(
            IDataRepositoryBackupFactory dataRepositoryBackupFactory) {
            DataRepositoryBackupFactory = dataRepositoryBackupFactory;
        }
    }
}
