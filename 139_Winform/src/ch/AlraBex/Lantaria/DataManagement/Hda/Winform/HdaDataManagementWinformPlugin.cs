/*
 * Registers the HDA repository type with the WinForms data management. One shared plugin offers
 * copy support, with the HDA destination descriptor as its only destination, and statistics
 * support with the HDA source descriptor. Purge returns null.
 */
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataManagement.Winform.Statistics;
using ch.AlraBex.Lantaria.DataRepository.Hda;
namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform
{
    // ReSharper disable once InconsistentNaming
    internal sealed class HdaDataManagementWinformPlugin : IDataManagementWinformPlugin
    {
        private HdaDataManagementWinformPlugin() { }

        private static readonly HdaDataManagementWinformPlugin m_instance = new HdaDataManagementWinformPlugin();
        public static HdaDataManagementWinformPlugin Instance => m_instance;

	    #region Winform.IDataManagementWinformPlugin Members

	    public ch.AlraBex.Lantaria.DataRepository.DataRepositoryType DataRepositoryType => HdaDataRepositoryIdentifier.DataRepositoryType;

	    /// <summary>
	    /// Static initialization reads the descriptors' Instance properties. This runs their
	    /// constructors and service lookups when this plugin type is initialized.
	    /// </summary>
	    private static readonly CopyWinformPlugin m_copy = new CopyWinformPlugin(null, new IGuiDataRepositoryCopyDestinationTypeDescriptor[] { GuiHdaDataRepositoryCopyDestinationTypeDescriptor.Instance });
	    public CopyWinformPlugin Copy => m_copy;

	    public PurgeWinformPlugin Purge => null;

	    private static readonly StatisticsWinformPlugin m_statistics = new StatisticsWinformPlugin(new[] { GuiHdaDataRepositoryStatisticsSourceTypeDescriptor.Instance });
	    public StatisticsWinformPlugin Statistics => m_statistics;

	    #endregion
	}
}
