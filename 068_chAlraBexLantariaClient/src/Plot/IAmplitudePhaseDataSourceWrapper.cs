/*
 * Data source wrapper that also reports the physical quantities used for amplitude and for phase.
 */
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal interface IAmplitudePhaseDataSourceWrapper : ISeriesDocumentModelDataSourceWrapper
    {
        PhysicalQuantity AmplitudePhysicalQuantity { get; }

        PhysicalQuantity PhasePhysicalQuantity { get; }
    }
}
