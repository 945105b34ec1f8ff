/*
 * Builds the view model and then the WinForms document for a shaft centerline plot, registered
 * with the base under the ShaftCenterlinePlot feature and single-point data. CreateInstance turns
 * a ShaftCenterlinePlotModel, the caller's data manager and display options into a
 * PlotDocumentViewModel that carries license state. CreateUIInstance then wraps that view model's
 * plot view model in a ShaftCenterlinePlot control hosted by a PlotDocument, so it expects a view
 * model made by CreateInstance.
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
public class ShaftCenterlinePlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.ShaftCenterlinePlotType;
}
}
public ShaftCenterlinePlotDocumentFactory() : base(LantariaFeature.ShaftCenterlinePlot, DataCategory.SinglePoint)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
// Any model that is not a ShaftCenterlinePlotModel, null included, is rejected with an
// ArgumentException before licensing is queried.
ShaftCenterlinePlotModel dm = model as ShaftCenterlinePlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
return new PlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, PlotViewModel = new ShaftCenterlinePlotViewModel(plotDataManager, useHardwareAcceleration, dm), DocumentType = StandardDocumentTypeProvider.ShaftCenterlinePlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
PlotDocumentViewModel dvm = documentViewModel as PlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
// The as-cast yields null when PlotViewModel is of another type, so the document view model should
// come from CreateInstance above.
ShaftCenterlinePlot plot = new ShaftCenterlinePlot(dvm.PlotViewModel as ShaftCenterlinePlotViewModel);
return new PlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
