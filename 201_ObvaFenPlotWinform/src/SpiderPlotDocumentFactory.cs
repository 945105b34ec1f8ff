/*
 * Creates spider plot documents, registered with the base under the SpiderPlot feature and
 * single-point data. CreateInstance requires a SpiderPlotModel, queries licensing through
 * dataProvider and returns a PlotDocumentViewModel wrapping a new SpiderPlotViewModel.
 * CreateUIInstance turns that document view model into a SpiderPlot control hosted in a
 * PlotDocument.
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
public class SpiderPlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.SpiderPlotType;
}
}
public SpiderPlotDocumentFactory() : base(LantariaFeature.SpiderPlot, DataCategory.SinglePoint)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
SpiderPlotModel dm = model as SpiderPlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
// The license result is recorded on the view model rather than stopping creation, so an unlicensed
// document is still created.
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
return new PlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, PlotViewModel = new SpiderPlotViewModel(plotDataManager, useHardwareAcceleration, dm), DocumentType = StandardDocumentTypeProvider.SpiderPlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
PlotDocumentViewModel dvm = documentViewModel as PlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
// The plot view model is cast back to SpiderPlotViewModel; one from another factory becomes null
// here.
SpiderPlot plot = new SpiderPlot(dvm.PlotViewModel as SpiderPlotViewModel);
return new PlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
