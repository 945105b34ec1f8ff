/*
 * Creates orbit plot documents. CreateInstance requires an OrbitPlotModel, obtains the
 * collected-data license state through the base class, and builds a PlotDocumentViewModel holding
 * an OrbitPlotViewModel. CreateUIInstance wraps an OrbitPlot control around that view model in a
 * PlotDocument. Calls must come in that order, because the UI step reads the view model made by
 * the first step.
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

public class OrbitPlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// This Id is the factory's registration key, and the same type is assigned to each view model
    /// below.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.OrbitPlotType;

    /// <summary>
    /// With Collected, the server check reads DynamicData. Unsupported data gives the
    /// dynamic-data-not-supported message.
    /// </summary>
    public OrbitPlotDocumentFactory() : base(LantariaFeature.OrbitPlot, DataCategory.Collected)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider,
        bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var orbitPlotModel = model as OrbitPlotModel;
        if (orbitPlotModel == null)
        {
            // This throws for null or any model that is not an OrbitPlotModel.
            throw new ArgumentException(StringTable.Get(9550));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // This stops at the first failing check: not connected, then no OrbitPlot client license,
        // then the dynamic-data support state.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel =
            new PlotDocumentViewModel
            {
                IsLicensed = isLicensed,
                LicensingErrorMessage = licensingErrorMessage,
                PlotViewModel = new OrbitPlotViewModel(plotDataManager, useHardwareAcceleration, orbitPlotModel),
                DocumentType = StandardDocumentTypeProvider.OrbitPlotType,
                ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
            };

        return plotDocumentViewModel;
    }

    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;
        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(12155));
        }

        // This expects the OrbitPlotViewModel created in CreateInstance to be in PlotViewModel.
        var xPlotControl = new OrbitPlot(documentModel.PlotViewModel as OrbitPlotViewModel);

        // The model id string becomes Name and the model name becomes the visible Text.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
