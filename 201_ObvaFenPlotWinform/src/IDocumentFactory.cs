using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
namespace ObvaFen.Plot.Winform;

public interface IDocumentFactory
{
	IDocumentType DocumentType { get; }

	IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode);

	ch.AlraBex.Lantaria.Client.Winform.IDocument CreateUIInstance(IDocumentViewModel plotDocumentViewModel);

	void GetLicenseInformation(IDataHandlingDataProvider dataProvider, out bool isLicensed, out string licensingErrorMessage);
}
