/*
 * Produces spectrum plot documents, registered with the base under the SpectrumPlot feature and
 * collected data. CreateInstance validates a SpectrumPlotModel and returns a PlotDocumentViewModel
 * holding license state, the channel display mode and a new SpectrumPlotViewModel.
 * CreateUIInstance consumes that result to build a SpectrumPlot control inside a PlotDocument
 * named after the model.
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
public class SpectrumPlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.SpectrumPlotType;
}
}
public SpectrumPlotDocumentFactory() : base(LantariaFeature.SpectrumPlot, DataCategory.Collected)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
// A null model or one of another plot type fails the cast and throws ArgumentException.
SpectrumPlotModel dm = model as SpectrumPlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
// useHardwareAcceleration and the shared plotDataManager go only to the plot view model; the
// channel display mode is stored on the document view model.
return new PlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, PlotViewModel = new SpectrumPlotViewModel(plotDataManager, useHardwareAcceleration, dm), DocumentType = StandardDocumentTypeProvider.SpectrumPlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
// Only a PlotDocumentViewModel is accepted; null or any other view model type throws.
PlotDocumentViewModel dvm = documentViewModel as PlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
SpectrumPlot plot = new SpectrumPlot(dvm.PlotViewModel as SpectrumPlotViewModel);
return new PlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
