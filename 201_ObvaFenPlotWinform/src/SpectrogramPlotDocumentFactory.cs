/*
 * Creates spectrogram plot documents in two steps, registered with the base under the
 * SpectrogramPlot feature and collected data. CreateInstance checks the model type, reads license
 * state through dataProvider, and packs it with a new SpectrogramPlotViewModel into a
 * PlotDocumentViewModel. CreateUIInstance takes such a view model and builds the SpectrogramPlot
 * control and its PlotDocument host.
 */
#region Using Directives

using System;

using ObvaFen.Plot.Winform.Documents;
using ObvaFen.Plot.Winform.ViewModel;

using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using static ch.AlraBex.Lantaria.Licensing.LantariaProductInfoParser;

#endregion

namespace ObvaFen.Plot.Winform
{
public class SpectrogramPlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.SpectrogramPlotType;
}
}
public SpectrogramPlotDocumentFactory() : base(LantariaFeature.SpectrogramPlot, DataCategory.Collected)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
SpectrogramPlotModel dm = model as SpectrogramPlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
// Fills isLicensed and errorMessage from dataProvider; the view model is built even when
// unlicensed, carrying the flag and message.
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
return new PlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, PlotViewModel = new SpectrogramPlotViewModel(plotDataManager, useHardwareAcceleration, dm), DocumentType = StandardDocumentTypeProvider.SpectrogramPlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
PlotDocumentViewModel dvm = documentViewModel as PlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
SpectrogramPlot plot = new SpectrogramPlot(dvm.PlotViewModel as SpectrogramPlotViewModel);
// The document's Name is the model Id as a string, and its Text, the shown caption, is the model
// Name.
return new PlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
