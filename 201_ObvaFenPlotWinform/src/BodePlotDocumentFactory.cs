/*
 * Creates Bode plot documents. CreateInstance rejects any model that is not a BodePlotModel, runs
 * the base license check for single-point data, and stores the result with a new view model. That
 * view model is a TrendPlotViewModel built from the Bode model. CreateUIInstance then places a
 * TrendPlot control over the same view model inside a PlotDocument.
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

public class BodePlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// This value is the registration key in DocumentFactoryManager, and it is stamped on every
    /// view model this factory creates.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.BodePlotType;

    /// <summary>
    /// With SinglePoint, the data check reads GlobalDataSupport.StaticData after the BodePlot
    /// feature license passes.
    /// </summary>
    public BodePlotDocumentFactory() : base(LantariaFeature.BodePlot, DataCategory.SinglePoint)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model, IDataHandlingDataProvider dataProvider,
        bool useHardwareAcceleration, ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var bodePlotModel = model as BodePlotModel;
        if (bodePlotModel == null)
        {
            // Null or any other model type throws here before any licensing work is done.
            throw new ArgumentException(StringTable.Get(9332));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // An unlicensed outcome still yields a view model, with IsLicensed false and the reason in
        // the message.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel =
            new PlotDocumentViewModel
            {
                IsLicensed = isLicensed,
                LicensingErrorMessage = licensingErrorMessage,
                PlotViewModel = new TrendPlotViewModel(plotDataManager, useHardwareAcceleration, bodePlotModel),
                DocumentType = StandardDocumentTypeProvider.BodePlotType,
                ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
            };

        return plotDocumentViewModel;
    }

    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;
        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(8786));
        }

        // The control type must match the view model type created in CreateInstance, because the
        // cast yields that TrendPlotViewModel.
        var xPlotControl = new TrendPlot(documentModel.PlotViewModel as TrendPlotViewModel);

        // Name takes the model id string and Text takes the model name for display.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
