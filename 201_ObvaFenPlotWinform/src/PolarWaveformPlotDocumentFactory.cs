/*
 * Creates polar waveform plot documents. CreateInstance casts the model to PolarWaveformPlotModel,
 * obtains the license state for collected data, and wraps a PolarWaveformPlotViewModel in a
 * PlotDocumentViewModel. CreateUIInstance reads that view model back and puts a PolarWaveformPlot
 * control into a PlotDocument. Only wrong input types throw; licensing outcomes are kept as a flag
 * and a message on the view model.
 */
using ch.AlraBex.Lantaria.Client;
using System;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Client.Winform;
using static ch.AlraBex.Lantaria.Licensing.LantariaProductInfoParser;
using ch.AlraBex.Lantaria.Common.Configuration;
using ObvaFen.Plot.Winform.ViewModel;
namespace ObvaFen.Plot.Winform;

public class PolarWaveformPlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// This type's Id is the factory's key in DocumentFactoryManager and is stored on each view
    /// model.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.PolarWaveformPlotType;

    /// <summary>
    /// With Collected, the base check reads DynamicData support, and a NotLicensed result gives the
    /// no-dynamic-data server message.
    /// </summary>
    public PolarWaveformPlotDocumentFactory() : base(LantariaFeature.PolarWaveformPlot, DataCategory.Collected)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, 
        IDataHandlingDataProvider dataProvider,
        bool useHardwareAcceleration,
        ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var polarWaveformPlotModel = model as PolarWaveformPlotModel;
        if (polarWaveformPlotModel == null)
        {
            // This throws for null or any model that is not a PolarWaveformPlotModel, before
            // licensing is checked.
            throw new ArgumentException(StringTable.Get(10174));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // For example, if the client lacks the PolarWaveformPlot feature, the result is false with
        // the client restriction message and server support is not read.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel = new PlotDocumentViewModel
        {
            IsLicensed = isLicensed,
            LicensingErrorMessage = licensingErrorMessage,
            PlotViewModel = new PolarWaveformPlotViewModel(plotDataManager, useHardwareAcceleration, polarWaveformPlotModel),
            DocumentType = StandardDocumentTypeProvider.PolarWaveformPlotType,
            ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
        };

        return plotDocumentViewModel;
    }

    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;
        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(10233));
        }

        // The cast only fits a view model produced by this factory's CreateInstance.
        var xPlotControl = new PolarWaveformPlot(documentModel.PlotViewModel as PolarWaveformPlotViewModel);

        // Name receives the model id string and Text receives the model's name.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
