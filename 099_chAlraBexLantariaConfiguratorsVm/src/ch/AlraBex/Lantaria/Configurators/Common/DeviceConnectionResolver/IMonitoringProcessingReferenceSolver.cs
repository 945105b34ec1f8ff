/*
 * Declares a solver with a priority that checks a monitoring block against a merged processing
 * block, then tries to handle their references, returning success and an import result.
 */
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.DeviceConnectionResolver;

public interface IMonitoringProcessingReferenceSolver
{
    int Priority { get; }

    bool IsApplicable(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessing);

    bool TryHandleProcessingReferences(IVm600ProcessingBlock monitoringProcessingBlock, IVm600ProcessingBlock mergedProcessing, out ConfigurationImportResult result);
}
