/*
 * Describes HDF as a copy destination in the data-management GUI through one shared instance that
 * supplies a display name, description, repository type and sort position, and builds the wizard
 * pages for a copy job. CreateWizardPages first makes sure the job's destination options are HDF
 * options and turns off configuration-only copying. It then hands the same options object to every
 * page, so all pages edit one model. A caller that has already chosen the destination can request
 * the list without the destination selection page.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    public sealed class GuiHdfRepositoryCopyDestinationTypeDescriptor : IGuiDataRepositoryCopyDestinationTypeDescriptor
    {
        /// <summary>
        /// Looked up once from the Prism service provider when the singleton is built, and passed
        /// on only to the progress page.
        /// </summary>
        private readonly ILantariaDataManagementService _dataManagementService;

        /// <summary>
        /// The only instance, since the constructor is private; building it resolves the
        /// data-management service, so the service provider must be ready before this type is first
        /// used.
        /// </summary>
        public static GuiHdfRepositoryCopyDestinationTypeDescriptor Instance { get; } =
            new GuiHdfRepositoryCopyDestinationTypeDescriptor();

        public string Name => Resource.Hdf_Name;

        public string Description => Resource.CopyDestinationDescriptor_Description;

        public DataRepositoryType DataRepositoryType
        {
            get { return HdfDataRepositoryIdentifier.DataRepositoryType; }
        }

        public int SortIndex => 1;

        private GuiHdfRepositoryCopyDestinationTypeDescriptor()
        {
            _dataManagementService = PrismServiceProvider
                .Instance
                .GetService<ILantariaDataManagementService>();
        }

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(CopyDataManagementJobOptions options, bool includeSelectionPanes)
        {
            // Options of any other destination type are replaced, not converted, so settings made
            // for that type are lost; options already of the HDF type are kept as they are.
            if (!(options.DestinationOptions is HdfDataCopyDestinationOptions))
            {
                options.DestinationOptions = new HdfDataCopyDestinationOptions();
            }

            // Set on every call, so an earlier configuration-only choice never carries into an HDF
            // copy.
            options.CopyDefinition.ConfigurationOnly = false;

            // With selection panes the list starts with the destination file page and has seven
            // pages, TabIndex 0 to 6; without them the same six later pages follow, renumbered 0
            // to 5.
            if (includeSelectionPanes)
            {
                return new WizardContentPaneBase[]
                {
                    new HdfCopyDestinationWizardControl(options) { TabIndex = 0 },
                    new CopyDataSelectionWizardControl(options) { TabIndex = 1 },
                    new CopyTimeRangeSelectionWizardControl(options) { TabIndex = 2 },
                    new CopyDataReductionWizardControl(options.CopyDefinition.DataReductionOptions) { TabIndex = 3 },
                    new HdfCopyOutputOptionsWizardControl(options) { TabIndex = 4 },
                    new CopySummaryWizardControl(options) { TabIndex = 5 },
                    new CopyProgressWizardControl(_dataManagementService, options) { TabIndex = 6 }
                };
            }

            return new WizardContentPaneBase[]
            {
                new CopyDataSelectionWizardControl(options) { TabIndex = 0 },
                new CopyTimeRangeSelectionWizardControl(options) { TabIndex = 1 },
                new CopyDataReductionWizardControl(options.CopyDefinition.DataReductionOptions) { TabIndex = 2 },
                new HdfCopyOutputOptionsWizardControl(options) { TabIndex = 3 },
                new CopySummaryWizardControl(options) { TabIndex = 4 },
                new CopyProgressWizardControl(_dataManagementService, options) { TabIndex = 5 }
            };
        }

        public bool IsCopyDestinationTypeAvailable(IDataRepository sourceRepository)
        {
            // A null source throws ArgumentNullException before any answer is returned.
            if (sourceRepository == null)
            {
                throw new ArgumentNullException(nameof(sourceRepository));
            }

            return false;
        }
    }
}
