/*
 * Creates polar plot documents. CreateInstance accepts only a PolarPlotModel, asks the base class
 * for the single-point license state, and returns a PlotDocumentViewModel holding a
 * PolarPlotViewModel. CreateUIInstance places a PolarPlot control over that view model inside a
 * PlotDocument. A license failure is recorded on the view model and does not raise an exception.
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

public class PolarPlotDocumentFactory : DocumentFactory
{
    /// <summary>
    /// DocumentFactoryManager keys this factory by this type's Id. Registering another factory for
    /// the same type throws.
    /// </summary>
    public override IDocumentType DocumentType => StandardDocumentTypeProvider.PolarPlotType;

    /// <summary>
    /// Passing SinglePoint here makes an Unknown static-data state give the unknown-restriction
    /// message.
    /// </summary>
    public PolarPlotDocumentFactory() : base(LantariaFeature.PolarPlot, DataCategory.SinglePoint)
    {
    }

    #region IDocumentFactory interface ========================================

    public override IDocumentViewModel CreateInstance(PlotDataManager plotDataManager, DocumentModel model,
        IDataHandlingDataProvider dataProvider, bool useHardwareAcceleration,
        ChannelIdentificationDisplayModeDefinition channelIdentificationDisplayMode)
    {
        var polarPlotModel = model as PolarPlotModel;
        if (polarPlotModel == null)
        {
            // A null model or another plot type fails here, so no partial view model exists.
            throw new ArgumentException(StringTable.Get(9846));
        }

        bool isLicensed;
        string licensingErrorMessage;

        // When all three checks pass, isLicensed is true and the message is an empty string.
        GetLicenseInformation(dataProvider, out isLicensed, out licensingErrorMessage);


        var plotDocumentViewModel =
            new PlotDocumentViewModel
            {
                IsLicensed = isLicensed,
                LicensingErrorMessage = licensingErrorMessage,
                PlotViewModel = new PolarPlotViewModel(plotDataManager, useHardwareAcceleration, polarPlotModel),
                DocumentType = StandardDocumentTypeProvider.PolarPlotType,
                ChannelIdentificationDisplayModeDefinition = channelIdentificationDisplayMode
            };

        return plotDocumentViewModel;
    }

    public override IDocument CreateUIInstance(IDocumentViewModel documentViewModel)
    {
        var documentModel = documentViewModel as PlotDocumentViewModel;
        if (documentModel == null)
        {
            throw new ArgumentException(StringTable.Get(12091));
        }

        // The cast depends on CreateInstance having stored a PolarPlotViewModel.
        var xPlotControl = new PolarPlot(documentModel.PlotViewModel as PolarPlotViewModel);

        // Name is set from the model id and Text from the model name.
        var doc = new Documents.PlotDocument(documentModel, xPlotControl)
        {
            Name = documentModel.Model.Id.ToString(),
            Text = documentModel.Model.Name
        };
        return doc;
    }

    #endregion
}
