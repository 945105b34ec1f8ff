/*
 * Describes the HDA repository as a copy destination in the GUI copy wizard. It supplies the
 * display name, description, repository type and sort position, builds the ordered wizard pages
 * for a copy job, and decides whether the destination can be offered for a given source
 * repository. Every page it builds shares one job options object. The data management service is
 * resolved once, in the private constructor of the single shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Copy.WizardPages;
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using Lantaria.DataManagement.Hda.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform
{
    public sealed class GuiHdaDataRepositoryCopyDestinationTypeDescriptor : IGuiDataRepositoryCopyDestinationTypeDescriptor
    {
        /// <summary>
        /// The static initializer creates the instance, so the service lookup in the constructor
        /// runs when this type is first used.
        /// </summary>
        public static GuiHdaDataRepositoryCopyDestinationTypeDescriptor Instance { get; } =
            new GuiHdaDataRepositoryCopyDestinationTypeDescriptor();

        #region Implementation of IGuiDataRepositoryCopyDestinationTypeDescriptor

        public string Name => Resource.Hda_Name;

        public string Description => Resource.CopyDestinationDescriptor_Description;

        public DataRepositoryType DataRepositoryType => HdaDataRepositoryIdentifier.DataRepositoryType;

        public int SortIndex => 1;

        /// <summary>
        /// The options type check matters because HdaCopyOutputOptionsWizardControl casts
        /// DestinationOptions to HdaDataCopyDestinationOptions. Any other options type would make
        /// that cast throw once the page is shown.
        /// </summary>
        public IEnumerable<WizardContentPaneBase> CreateWizardPages(CopyDataManagementJobOptions options, bool includeSelectionPanes)
        {
            // This sort of sucks, but to change the destination options type, we need to reset it before we pass it to everything else.
            if (!(options.DestinationOptions is HdaDataCopyDestinationOptions))
                options.DestinationOptions = new HdaDataCopyDestinationOptions();

            // Always disable this option for GUI copy functionality.
            options.CopyDefinition.ConfigurationOnly = false;
            
            // This is true when the HD format appears in the first list of formats that the copy
            // format manager reports as compatible with the source type. Only then is the flag
            // options page added.
            var isHD = CopyFormatManager.Instance.GetCompatibleFormats(options.SourceOptions.SourceType).Item1.Contains(HdCopyFormat.HdFormat);

            var wizardPages = new List<WizardContentPaneBase>();

            if (includeSelectionPanes)
                wizardPages.Add(new HdaCopyDestinationWizardControl(options));
            wizardPages.Add(new CopyDataSelectionWizardControl(options));
            wizardPages.Add(new CopyTimeRangeSelectionWizardControl(options));
            wizardPages.Add(new CopyDataReductionWizardControl(options.CopyDefinition.DataReductionOptions));
            wizardPages.Add(new HdaCopyOutputOptionsWizardControl(options));
            if (isHD)
                wizardPages.Add(new HdaFlagOptionsWizardControl(options));
            wizardPages.Add(new CopySummaryWizardControl(options));
            wizardPages.Add(new CopyProgressWizardControl(_dataManagementService, options));

            // Tab indexes follow list order from 0, so the optional pages shift the ones after
            // them. With selection panes and an HD source there are 8 pages, numbered 0 to 7;
            // without either there are 6, numbered 0 to 5.
            var tabIndex = 0;
            wizardPages.ForEach(p => p.TabIndex = tabIndex++);

            return wizardPages.ToArray();
        }

        /// <summary>
        /// A null source throws ArgumentNullException. Otherwise the result comes straight from
        /// TryGetActiveConfigurationInformation on the configuration reader, and its out value is
        /// discarded.
        /// </summary>
        public Boolean IsCopyDestinationTypeAvailable(IDataRepository sourceRepository)
        {
            if (sourceRepository == null)
                throw new ArgumentNullException(nameof(sourceRepository));

            // Only enable the copy destination wizard page when there is an active configuration.
            return sourceRepository.ConfigurationAccess.GetReader().TryGetActiveConfigurationInformation(out _);
        }

        #endregion

        private readonly ILantariaDataManagementService _dataManagementService;

        private GuiHdaDataRepositoryCopyDestinationTypeDescriptor()
        {
            _dataManagementService = PrismServiceProvider.Instance.GetService<ILantariaDataManagementService>();
        }
    }
}
