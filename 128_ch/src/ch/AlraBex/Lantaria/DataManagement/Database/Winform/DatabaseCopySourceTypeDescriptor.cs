/*
 * Describes the database as a source for copy jobs in the Winform data management wizard. One
 * shared instance supplies the display name, description, repository type and sort position, and
 * builds the wizard pages. CreateWizardPages first makes sure the job options hold database source
 * options, then returns a single selection page bound to those options. The page's choices come
 * from the service's copyable repository identifiers, narrowed to database ones. The service is
 * looked up once, when the instance is created.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Database.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Service;
using Lantaria.DataManagement.Database.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Winform
{
    internal sealed class DatabaseCopySourceTypeDescriptor : IGuiDataRepositoryCopySourceTypeDescriptor
    {
        private readonly ILantariaDataManagementService _dataManagementService;

        private DatabaseCopySourceTypeDescriptor()
        {
            // The lookup runs in the private constructor, so the service must be registered before
            // the static Instance is first created.
            this._dataManagementService = ServiceProvider.Instance.GetService<ILantariaDataManagementService>();
        }

        public static DatabaseCopySourceTypeDescriptor Instance { get; } = new DatabaseCopySourceTypeDescriptor();

        public string Name => Resource.CopySourceDescriptor_Name;

        public string Description => Resource.CopySourceDescriptor_Description;

        public DataRepositoryType DataRepositoryType => DatabaseDataRepositoryIdentifier.DataRepositoryType;

        public int SortIndex => 4;

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(CopyDataManagementJobOptions options)
        {
            // ensure options
            if (!(options.SourceOptions is DatabaseDataRepositorySourceOptions))
            {
                // Source options of any other type are discarded and replaced with fresh database
                // options. The selection page below then edits this same object through
                // options.SourceOptions.
                options.SourceOptions = new DatabaseDataRepositorySourceOptions();
            }
            return new WizardContentPaneBase[]
            {
                new DataManagementDatabaseSelectionWizardControl(
                    options.SourceOptions,
                    _dataManagementService.CopyOperations.GetCopyableDataRepositoryIdentifiers().OfType<DatabaseDataRepositoryIdentifier>(),
                    Resource.DatabaseCopySourceSelectionPage_Instruction,
                    showDatabaseComboBox: true)
            };
        }
    }
}
