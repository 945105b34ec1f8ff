/*
 * Describes HDF as a copy source in the data-management GUI through one shared instance that
 * supplies a name, description, repository type and sort position. Its wizard contribution is a
 * single page for selecting the HDF data to copy, working on the job options passed in.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using Lantaria.DataManagement.Hdf.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    internal sealed class HdfDataRepositoryCopySourceTypeDescriptor : IGuiDataRepositoryCopySourceTypeDescriptor
    {
        public static HdfDataRepositoryCopySourceTypeDescriptor Instance { get; } =
            new HdfDataRepositoryCopySourceTypeDescriptor();

        public string Name => Resource.CopySourceDescriptor_Name;

        public string Description => Resource.CopySourceDescriptor_Description;

        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;

        public int SortIndex => 1;

        private HdfDataRepositoryCopySourceTypeDescriptor()
        {
        }

        public IEnumerable<WizardContentPaneBase> CreateWizardPages(CopyDataManagementJobOptions options)
        {
            // Source options of any other type are replaced by fresh HDF options before the
            // selection page is built, so that page always receives HDF source options; existing
            // HDF options are kept.
            if (!(options.SourceOptions is HdfDataRepositorySourceOptions))
            {
                options.SourceOptions = new HdfDataRepositorySourceOptions();
            }

            return new WizardContentPaneBase[]
            {
                new DataManagementHdfSelectionWizardControl(
                    Resource.HdfCopySourceSelectionPage_Instruction,
                    options,
                    false)
            };
        }
    }
}
