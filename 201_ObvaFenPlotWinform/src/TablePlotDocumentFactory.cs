/*
 * Creates table plot documents, registered with the base under the TablePlot feature and
 * single-point data. Unlike the chart factories, it uses table-specific types throughout.
 * CreateInstance wraps a TablePlotViewModel in a TablePlotDocumentViewModel, and CreateUIInstance
 * builds a TablePlot inside a TablePlotDocument from it.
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
public class TablePlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.TablePlotType;
}
}
public TablePlotDocumentFactory() : base(LantariaFeature.TablePlot, DataCategory.SinglePoint)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
TablePlotModel dm = model as TablePlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
// TablePlotViewModel takes no hardware acceleration flag, so useHardwareAcceleration has no effect
// in this factory.
return new TablePlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, TablePlotViewModel = new TablePlotViewModel(plotDataManager, dm), DocumentType = StandardDocumentTypeProvider.TablePlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
// A PlotDocumentViewModel from a chart factory is rejected here; only a TablePlotDocumentViewModel
// passes.
TablePlotDocumentViewModel dvm = documentViewModel as TablePlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
// No cast is needed, because the document view model already exposes TablePlotViewModel with its
// own type.
TablePlot plot = new TablePlot(dvm.TablePlotViewModel);
return new TablePlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
