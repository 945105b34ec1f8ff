/*
 * Holds the shared license logic for the plot document factories. Each subclass passes a feature
 * and a data category to the constructor and implements CreateInstance and CreateUIInstance
 * itself. GetLicenseInformation checks three things in order: whether the data sources are
 * connected, whether the client may use the feature, and whether the server supports and licenses
 * the data category. It reports the first failure as a flag and a message from the resources. Each
 * category maps to one GlobalDataSupport field and one pair of error messages.
 */
using ch.AlraBex.Lantaria.Licensing;
using static ch.AlraBex.Lantaria.Licensing.LantariaProductInfoParser;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client;
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using Resources = ObvaFen.Plot.Winform.Properties.Resources;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Client.Plot;
namespace ObvaFen.Plot.Winform;

public abstract class DocumentFactory : IDocumentFactory
{
    /// <summary>
    /// This feature is checked against the client license for every document that the subclass
    /// creates.
    /// </summary>
    private readonly LantariaFeature m_documentFeature;
    /// <summary>
    /// Only SinglePoint and Collected are handled. Any other value makes the helper methods below
    /// throw NotSupportedException.
    /// </summary>
    private readonly DataCategory m_dataCategory;

    public abstract IDocumentType DocumentType { get; }

    public abstract IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, 
        IDataHandlingDataProvider dataProvider,
        bool useHardwareAcceleration,
        ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode);
    public abstract ch.AlraBex.Lantaria.Client.Winform.IDocument CreateUIInstance(IDocumentViewModel plotDocumentViewModel);

    protected DocumentFactory(LantariaFeature documentFeature, DataCategory dataCategory)
    {
        m_documentFeature = documentFeature;
        m_dataCategory = dataCategory;
    }

    /// <summary>
    /// The outcome is returned in out parameters instead of being thrown, so callers always get a
    /// usable flag and message.
    /// </summary>
    public void GetLicenseInformation(IDataHandlingDataProvider dataProvider, out bool isLicensed, out string licensingErrorMessage)
    {
        // Connection is checked first, so a disconnected client reports that state rather than a
        // license problem.
        if (dataProvider.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
        {
            isLicensed = false;
            licensingErrorMessage = Resources.PlotDocument_NotConnected;
            return;
        }

        // The client-side feature license is checked before any server data support is read.
        if (!LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)m_documentFeature))
        {
            isLicensed = false;
            licensingErrorMessage = Resources.PlotDocument_LicenseRestriction_Client;
            return;
        }

        // Example: a Collected factory whose server reports DynamicData NotLicensed gets false
        // together with the no-dynamic-data server restriction message.
        var dataSupport = GetDataSupport(dataProvider);
        switch (dataSupport)
        {
            case DataSupport.Supported:
                isLicensed = true;
                // An empty message marks success. Callers should not expect null here.
                licensingErrorMessage = string.Empty;
                break;
            case DataSupport.NotSupported:
                isLicensed = false;
                licensingErrorMessage = GetUnsupportedDataErrorMessage();
                break;
            case DataSupport.NotLicensed:
                isLicensed = false;
                licensingErrorMessage = GetUnlicensedDataErrorMessage();
                break;
            case DataSupport.Unknown:
                isLicensed = false;
                licensingErrorMessage = Resources.PlotDocument_LicenseRestriction_Unknown;
                break;
            default:
                // A DataSupport value outside the four handled cases is formatted into the
                // exception message.
                throw new NotSupportedException(string.Format(StringTable.Get(9513), dataSupport));
        }
    }

    /// <summary>
    /// Maps the category to a field: SinglePoint reads StaticData and Collected reads DynamicData.
    /// </summary>
    private DataSupport GetDataSupport(IDataHandlingDataProvider dataProvider)
    {
        switch (m_dataCategory)
        {
            case DataCategory.SinglePoint:
                return dataProvider.DataSources.GlobalDataSupport.StaticData;
            case DataCategory.Collected:
                return dataProvider.DataSources.GlobalDataSupport.DynamicData;
            default:
                throw new NotSupportedException(StringTable.Get(12282));
        }
    }

    /// <summary>
    /// This message is used when the server has the data but the license does not cover it, as
    /// opposed to NotSupported.
    /// </summary>
    private string GetUnlicensedDataErrorMessage()
    {
        switch (m_dataCategory)
        {
            case DataCategory.SinglePoint:
                return Resources.PlotDocument_LicenseRestriction_Server_NoStaticData;
            case DataCategory.Collected:
                return Resources.PlotDocument_LicenseRestriction_Server_NoDynamicData;
            default:
                throw new NotSupportedException(StringTable.Get(10380));
        }
    }

    /// <summary>
    /// This message is used when the server reports that it cannot provide the data category at
    /// all.
    /// </summary>
    private string GetUnsupportedDataErrorMessage()
    {
        switch (m_dataCategory)
        {
            case DataCategory.SinglePoint:
                return Resources.PlotDocument_StaticData_NotSupported;
            case DataCategory.Collected:
                return Resources.PlotDocument_DynamicData_NotSupported;
            default:
                throw new NotSupportedException(StringTable.Get(13408));
        }
    }
}
