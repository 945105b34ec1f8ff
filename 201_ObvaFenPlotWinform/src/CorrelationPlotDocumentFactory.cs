/*
 * Creates correlation plot documents. CreateInstance casts the model to CorrelationPlotModel and
 * refuses anything else. It then asks the base class whether single-point data may be shown and
 * wraps a CorrelationPlotViewModel in a PlotDocumentViewModel. CreateUIInstance expects that same
 * view model and builds a PlotDocument around a CorrelationPlot control. A failed license check
 * only sets the flag and message on the view model.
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

public class CorrelationPlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// This type's Id is the key used when the factory is added to DocumentFactoryManager.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.CorrelationPlotType;

    /// <summary>
    /// With SinglePoint, the server check looks at static-data support once the correlation feature
    /// is licensed.
    /// </summary>
    public CorrelationPlotDocumentFactory() : base(LantariaFeature.CorrelationPlot, DataCategory.SinglePoint)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider,
        bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var trendPlotModel = model as CorrelationPlotModel;
        if (trendPlotModel == null)
        {
            // This runs for null or a model of another plot type, so no view model is built for
            // them.
            throw new ArgumentException(StringTable.Get(9460));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // For example, a disconnected data source returns false with the not-connected message
        // without consulting the license manager.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel =
            new PlotDocumentViewModel
            {
                IsLicensed = isLicensed,
                LicensingErrorMessage = licensingErrorMessage,
                PlotViewModel = new CorrelationPlotViewModel(plotDataManager, useHardwareAcceleration, trendPlotModel),
                DocumentType = StandardDocumentTypeProvider.CorrelationPlotType,
                ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
            };

        return plotDocumentViewModel;
    }

    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;
        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(9910));
        }

        // The cast expects the CorrelationPlotViewModel stored by CreateInstance, which ties the
        // two methods together.
        var xPlotControl = new CorrelationPlot(documentModel.PlotViewModel as CorrelationPlotViewModel);

        // Name holds the model id as text and Text the model's name, so the document can be found
        // by id and shown by name.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
