/*
 * Creates waterfall cascade plot documents, registered with the base under the WaterfallPlot
 * feature and collected data, while the document type reported is WaterfallCascadePlotType.
 * CreateInstance validates a WaterfallCascadePlotModel and returns a PlotDocumentViewModel with
 * license state and a new WaterfallCascadePlotViewModel. CreateUIInstance builds the
 * WaterfallCascadePlot control and its PlotDocument from that view model.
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
public class WaterfallCascadePlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.WaterfallCascadePlotType;
}
}
public WaterfallCascadePlotDocumentFactory() : base(LantariaFeature.WaterfallPlot, DataCategory.Collected)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
// Throws ArgumentException for null or any model that is not a WaterfallCascadePlotModel.
WaterfallCascadePlotModel dm = model as WaterfallCascadePlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
// The document type set here matches the DocumentType property above, so both report the same
// type.
return new PlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, PlotViewModel = new WaterfallCascadePlotViewModel(plotDataManager, useHardwareAcceleration, dm), DocumentType = StandardDocumentTypeProvider.WaterfallCascadePlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
PlotDocumentViewModel dvm = documentViewModel as PlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
// The stored plot view model is cast back to WaterfallCascadePlotViewModel; if it is of another
// type, the cast yields null.
WaterfallCascadePlot plot = new WaterfallCascadePlot(dvm.PlotViewModel as WaterfallCascadePlotViewModel);
return new PlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
