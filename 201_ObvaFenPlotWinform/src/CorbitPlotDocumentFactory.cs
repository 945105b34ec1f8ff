/*
 * Creates Corbit plot documents. CreateInstance accepts only a CorbitPlotModel, gets the license
 * state for collected data from the base class, and returns a PlotDocumentViewModel that holds a
 * CorbitPlotViewModel. CreateUIInstance turns that view model into a PlotDocument that hosts a
 * CorbitPlot control. The license outcome is stored on the view model and does not block creation.
 */
using ch.AlraBex.Lantaria.Client;
using System;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Client.Winform;
using static ch.AlraBex.Lantaria.Licensing.LantariaProductInfoParser;
using ch.AlraBex.Lantaria.Common.Configuration;
using ObvaFen.Plot.Winform.ViewModel;
namespace ObvaFen.Plot.Winform;

public class CorbitPlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// This Id serves as the factory's key in DocumentFactoryManager, so registering a second
    /// factory with the same type throws.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.CorbitPlotType;

    /// <summary>
    /// The license feature passed here is OrbitPlot. With Collected, the data check reads
    /// DynamicData support, and a NotLicensed result reports the no-dynamic-data message.
    /// </summary>
    public CorbitPlotDocumentFactory() : base(LantariaFeature.OrbitPlot, DataCategory.Collected)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider,
        bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var corbitPlotModel = model as CorbitPlotModel;
        if (corbitPlotModel == null)
        {
            // Models of any other type, and null, are refused because the Corbit view model needs
            // a CorbitPlotModel.
            throw new ArgumentException(StringTable.Get(9726));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // The out values stay false and an error message unless the connection, feature and data
        // checks all pass. When they all pass, the message is empty.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel =
            new PlotDocumentViewModel
            {
                IsLicensed = isLicensed,
                LicensingErrorMessage = licensingErrorMessage,
                PlotViewModel = new CorbitPlotViewModel(plotDataManager, useHardwareAcceleration, corbitPlotModel),
                DocumentType = StandardDocumentTypeProvider.CorbitPlotType,
                ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
            };

        return plotDocumentViewModel;
    }
    
    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;
        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(9782));
        }

        // This relies on PlotViewModel being the CorbitPlotViewModel that CreateInstance assigned.
        var xPlotControl = new CorbitPlot(documentModel.PlotViewModel as CorbitPlotViewModel);

        // The model id becomes the document Name, and the model name becomes its Text.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
