/*
 * Creates long waveform plot documents. CreateInstance casts the model to LongWaveformPlotModel,
 * runs the base license check for single-point data, and returns a PlotDocumentViewModel around a
 * LongWaveformPlotViewModel. CreateUIInstance accepts that view model and hosts a LongWaveformPlot
 * control in a PlotDocument. Licensing problems leave IsLicensed false with a reason; only a wrong
 * model or view model type throws.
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

public class LongWaveformPlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// Every view model created here carries this type, and DocumentFactoryManager uses its Id as
    /// the lookup key.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.LongWaveformPlotType;

    /// <summary>
    /// SinglePoint ties the data check to StaticData support and to the static-data error messages.
    /// </summary>
    public LongWaveformPlotDocumentFactory () : base(LantariaFeature.LongWaveformPlot, DataCategory.SinglePoint)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model,
        IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration,
        ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var longWaveformPlotModel = model as LongWaveformPlotModel;
        if (longWaveformPlotModel == null)
        {
            // Null or a different model type is rejected before any license state is computed.
            throw new ArgumentException(StringTable.Get(9661));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // If the connection and the LongWaveformPlot feature license both pass, the server's
        // static-data support decides the result.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel = new PlotDocumentViewModel
        {
            IsLicensed = isLicensed,
            LicensingErrorMessage = licensingErrorMessage,
            PlotViewModel = new LongWaveformPlotViewModel(plotDataManager, useHardwareAcceleration, longWaveformPlotModel),
            DocumentType = StandardDocumentTypeProvider.LongWaveformPlotType,
            ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
        };

        return plotDocumentViewModel;
    }

    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;

        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(9974));
        }

        // The cast assumes the view model was built by this factory's CreateInstance.
        var xPlotControl = new LongWaveformPlot(documentModel.PlotViewModel as LongWaveformPlotViewModel);

        // The document is named after the model id string and captioned with the model name.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
