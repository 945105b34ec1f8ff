/*
 * Supplies the copy wizard with the HDF source entry: a display name, description, repository
 * type, sort position and the pages shown once the user picks it. CreateWizardPages first makes
 * sure the job options carry HDF source options. It then hands those same options to a single
 * selection page, so the page edits the shared object in place. Only one instance exists, reached
 * through Instance.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

using Lantaria.DataManagement.Hdf.Copy.Options;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    // ReSharper disable once InconsistentNaming
    internal sealed class GuiHdfDataRepositoryCopySourceTypeDescriptor: IGuiDataRepositoryCopySourceTypeDescriptor
    {

        // ReSharper disable once MemberHidesStaticFromOuterClass
        public string Name => Resource.CopySourceDescriptor_Name;

        public string Description => Resource.CopySourceDescriptor_Description;

        public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;

        public int SortIndex => 1;

        private GuiHdfDataRepositoryCopySourceTypeDescriptor()
        {
        }

        /// <summary>
        /// Receives the job's shared options and runs the check below before building the page, so
        /// the page is given HDF source options.
        /// </summary>
        public IEnumerable<WizardContentPaneBase> CreateWizardPages(CopyDataManagementJobOptions options)
        {
            // A null value and options of another repository type both fail the is test and are
            // replaced by empty HDF options. HDF options that are already present are kept as they
            // are.
            if (!(options.SourceOptions is HdfDataRepositorySourceOptions))
            {
                options.SourceOptions = new HdfDataRepositorySourceOptions();
            }

            return new WizardContentPaneBase[]
            {
                new DataManagementHdfSelectionWizardControl(Resource.HdfCopySourceSelectionPage_Instruction, options, false),
            };
        }

        public static GuiHdfDataRepositoryCopySourceTypeDescriptor Instance { get; } =
            new GuiHdfDataRepositoryCopySourceTypeDescriptor();
    }
}
