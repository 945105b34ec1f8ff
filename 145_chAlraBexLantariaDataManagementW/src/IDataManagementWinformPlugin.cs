/*
 * Defines the contracts a WinForms data management plugin fulfils for one data repository type. A
 * factory creates the plugin, which exposes separate copy, purge and statistics parts. The type
 * descriptors supply a display name, a description, a sort index and the wizard pages for the job
 * options passed to them.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public interface IGuiDataRepositoryPurgeSourceTypeDescriptor
    {
        DataRepositoryType DataRepositoryType { get; }

        /// <summary>
        /// Each descriptor gets the options object of its own job kind, and the pages it returns
        /// are built against that object.
        /// </summary>
        IEnumerable<WizardContentPaneBase> CreateWizardPages(PurgeDataManagementJobOptions options);
    }

    public interface IGuiDataRepositoryStatisticsSourceTypeDescriptor
    {
        string Name { get; }

        string Description { get; }

        DataRepositoryType DataRepositoryType { get; }

        int SortIndex { get; }

        IEnumerable<WizardContentPaneBase> CreateWizardPages(StatisticsDataManagementJobOptions options);
    }

    public interface IGuiDataRepositoryCopySourceTypeDescriptor
    {
        string Name { get; }

        string Description { get; }

        DataRepositoryType DataRepositoryType { get; }

        int SortIndex { get; }

        IEnumerable<WizardContentPaneBase> CreateWizardPages(CopyDataManagementJobOptions options);
    }

    public interface IGuiDataRepositoryCopyDestinationTypeDescriptor
    {
        string Name { get; }

        string Description { get; }

        DataRepositoryType DataRepositoryType { get; }

        int SortIndex { get; }

        /// <summary>
        /// Unlike the source descriptors, this one takes an extra flag for whether selection panes
        /// are requested.
        /// </summary>
        IEnumerable<WizardContentPaneBase> CreateWizardPages(CopyDataManagementJobOptions options, bool includeSelectionPanes);

        /// <summary>
        /// Receives the source repository, so a destination type can report that it is not
        /// available for a given source.
        /// </summary>
        bool IsCopyDestinationTypeAvailable(IDataRepository sourceRepository);
    }

    public interface IDataManagementWinformPluginFactory
    {
        string FactoryName { get; }

        IDataManagementWinformPlugin CreatePlugin();
    }

    public interface IDataManagementWinformPlugin
    {
        DataRepositoryType DataRepositoryType
        {
            get;
        }

        CopyWinformPlugin Copy
        {
            get;
        }

        PurgeWinformPlugin Purge
        {
            get;
        }

        StatisticsWinformPlugin Statistics
        {
            get;
        }
    }
}
