/*
 * Creates bar plot documents in two steps. CreateInstance accepts only a BarPlotModel, gets the
 * license state for single-point data from the base class, and wraps a BarPlotViewModel in a
 * PlotDocumentViewModel. CreateUIInstance later takes that view model and hosts a BarPlot control
 * in a PlotDocument. A failed license check does not stop creation; the result is carried in
 * IsLicensed and LicensingErrorMessage.
 */
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Client.Winform;
using static ch.AlraBex.Lantaria.Licensing.LantariaProductInfoParser;
using ch.AlraBex.Lantaria.Common.Configuration;
using ObvaFen.Plot.Winform.ViewModel;
using System;
namespace ObvaFen.Plot.Winform;

public class BarPlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// DocumentFactoryManager registers this factory under this type's Id, so that Id must not
    /// collide with another registered factory.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.BarPlotType;

    /// <summary>
    /// SinglePoint makes the base license check read the server's static-data support after the bar
    /// chart feature check.
    /// </summary>
    public BarPlotDocumentFactory() : base(LantariaFeature.BarChartPlot, DataCategory.SinglePoint)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model,
        IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration,
        ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var barPlotModel = model as BarPlotModel;
        if (barPlotModel == null)
        {
            // A null model or any other model type ends here, because the view model below needs
            // the typed model.
            throw new ArgumentException(StringTable.Get(9476));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // The first failing check decides the result: connection, then client feature license,
        // then data support.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel = new PlotDocumentViewModel
        {
            IsLicensed = isLicensed,
            LicensingErrorMessage = licensingErrorMessage,
            PlotViewModel = new BarPlotViewModel(plotDataManager, useHardwareAcceleration, barPlotModel),
            DocumentType = StandardDocumentTypeProvider.BarPlotType,
            ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
        };

        return plotDocumentViewModel;
    }

    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;

        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(11898));
        }

        // The cast recovers the BarPlotViewModel stored by CreateInstance, so only view models
        // built by this factory fit here.
        var xPlotControl = new BarPlot(documentModel.PlotViewModel as BarPlotViewModel);

        // The document's Name is the model id as text, and its Text is the model's display name.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
