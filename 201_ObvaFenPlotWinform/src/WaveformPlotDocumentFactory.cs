/*
 * Creates waveform plot documents, registered with the base under the WaveformPlot feature and
 * collected data. CreateInstance checks for a WaveformPlotModel, reads license state via
 * dataProvider, and returns a PlotDocumentViewModel wrapping a new WaveformPlotViewModel.
 * CreateUIInstance expects that view model and builds a WaveformPlot control hosted in a
 * PlotDocument named after the model.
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
public class WaveformPlotDocumentFactory : DocumentFactory
{
public override IDocumentType DocumentType
{
get
{
return StandardDocumentTypeProvider.WaveformPlotType;
}
}
public WaveformPlotDocumentFactory() : base(LantariaFeature.WaveformPlot, DataCategory.Collected)
{
}
public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
{
WaveformPlotModel dm = model as WaveformPlotModel;
if(dm == null)
{
throw new ArgumentException(nameof(model));
}
bool isLicensed;
string errorMessage;
// The license flag and message are recorded on the view model instead of stopping creation when
// unlicensed.
GetLicenseInformation(dataProvider, out isLicensed, out errorMessage);
return new PlotDocumentViewModel {IsLicensed = isLicensed, LicensingErrorMessage = errorMessage, PlotViewModel = new WaveformPlotViewModel(plotDataManager, useHardwareAcceleration, dm), DocumentType = StandardDocumentTypeProvider.WaveformPlotType, ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode};
}
public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
{
// A null view model or one that is not a PlotDocumentViewModel throws ArgumentException.
PlotDocumentViewModel dvm = documentViewModel as PlotDocumentViewModel;
if(dvm == null)
{
throw new ArgumentException(nameof(documentViewModel));
}
// The cast yields null when PlotViewModel is not a WaveformPlotViewModel, so the input should come
// from CreateInstance.
WaveformPlot plot = new WaveformPlot(dvm.PlotViewModel as WaveformPlotViewModel);
return new PlotDocument(dvm, plot) {Name = dvm.Model.Id.ToString(), Text = dvm.Model.Name};
}
}
}
