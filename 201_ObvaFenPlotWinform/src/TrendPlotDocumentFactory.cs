/*
 * Creates trend plot documents, registered with the base under the TrendPlot feature and
 * single-point data. CreateInstance requires a TrendPlotModel, gathers license state from
 * dataProvider, and returns a PlotDocumentViewModel holding a new TrendPlotViewModel.
 * CreateUIInstance takes that result and builds the TrendPlot control inside a PlotDocument.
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
public class TrendPlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.TrendPlotType;
}
}
public TrendPlotDocumentFactory() : base(LantariaFeature.TrendPlot, DataCategory.SinglePoint)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
// Other model types and null both fail this cast and throw ArgumentException before any view model
// is built.
TrendPlotModel dm = model as TrendPlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
// Both out values are copied onto the view model, so the license check is made once per created
// document.
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
return new PlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, PlotViewModel = new TrendPlotViewModel(plotDataManager, useHardwareAcceleration, dm), DocumentType = StandardDocumentTypeProvider.TrendPlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
PlotDocumentViewModel dvm = documentViewModel as PlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
TrendPlot plot = new TrendPlot(dvm.PlotViewModel as TrendPlotViewModel);
// The document's Name takes the model Id as text and its Text takes the model Name.
return new PlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
