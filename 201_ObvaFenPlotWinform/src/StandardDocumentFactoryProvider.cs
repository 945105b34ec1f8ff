/*
 * Holds one shared instance of each of the sixteen standard plot document factories, plus a list
 * of all of them in registration order. Each static property is initialized by passing a new
 * factory through AddDocumentFactory, which appends it to AllDocumentFactories and returns it, so
 * each named property and its list entry are the same object. Static initializers run in textual
 * order, so the list order follows the properties below, Trend first and Spider last.
 */
#region Using Directives

using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Winform;

#endregion

namespace ObvaFen.Plot.Winform
{
public static class StandardDocumentFactoryProvider
{
/// <summary>
/// Must stay declared above every factory property, because initializers run top to bottom and a
/// factory added before this list exists would meet a null list.
/// </summary>
public static List<IDocumentFactory> AllDocumentFactories { get; } = new();
/// <summary>
/// Registers and passes through the factory, so one expression both fills the list and sets the
/// property.
/// </summary>
private static IDocumentFactory AddDocumentFactory(IDocumentFactory documentFactory)
{
AllDocumentFactories.Add(documentFactory);
return documentFactory;
}
public static IDocumentFactory TrendPlotDocumentFactory { get; } = AddDocumentFactory(new TrendPlotDocumentFactory());

public static IDocumentFactory BodePlotDocumentFactory { get; } = AddDocumentFactory(new BodePlotDocumentFactory());

public static IDocumentFactory SpectrumPlotDocumentFactory { get; } = AddDocumentFactory(new SpectrumPlotDocumentFactory());

public static IDocumentFactory PolarPlotDocumentFactory { get; } = AddDocumentFactory(new PolarPlotDocumentFactory());

public static IDocumentFactory PolarWaveformPlotDocumentFactory { get; } = AddDocumentFactory(new PolarWaveformPlotDocumentFactory());

public static IDocumentFactory CorrelationPlotDocumentFactory { get; } = AddDocumentFactory(new CorrelationPlotDocumentFactory());

public static IDocumentFactory WaterfallCascadePlotDocumentFactory { get; } = AddDocumentFactory(new WaterfallCascadePlotDocumentFactory());

public static IDocumentFactory WaveformPlotDocumentFactory { get; } = AddDocumentFactory(new WaveformPlotDocumentFactory());

public static IDocumentFactory OrbitPlotDocumentFactory { get; } = AddDocumentFactory(new OrbitPlotDocumentFactory());

public static IDocumentFactory CorbitPlotDocumentFactory { get; } = AddDocumentFactory(new CorbitPlotDocumentFactory());

public static IDocumentFactory TablePlotDocumentFactory { get; } = AddDocumentFactory(new TablePlotDocumentFactory());

/// <summary>
/// The property name omits "Plot" while the class it creates keeps it.
/// </summary>
public static IDocumentFactory ShaftCenterlineDocumentFactory { get; } = AddDocumentFactory(new ShaftCenterlinePlotDocumentFactory());

public static IDocumentFactory SpectrogramPlotDocumentFactory { get; } = AddDocumentFactory(new SpectrogramPlotDocumentFactory());

public static IDocumentFactory BarPlotDocumentFactory { get; } = AddDocumentFactory(new BarPlotDocumentFactory());

public static IDocumentFactory LongWaveformPlotDocumentFactory { get; } = AddDocumentFactory(new LongWaveformPlotDocumentFactory());

public static IDocumentFactory SpiderPlotDocumentFactory { get; } = AddDocumentFactory(new SpiderPlotDocumentFactory());
}
}
