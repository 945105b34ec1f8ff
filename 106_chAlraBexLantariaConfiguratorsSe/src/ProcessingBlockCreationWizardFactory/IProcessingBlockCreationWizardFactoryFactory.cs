/*
 * Declares a registry of processing block creation wizard factories that registers factories and
 * returns one for a given device.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ProcessingBlockCreationWizardFactory;

public interface IProcessingBlockCreationWizardFactoryFactory
{
    void RegisterFactory(IProcessingBlockCreationWizardFactory factory);

    IProcessingBlockCreationWizardFactory GetFactory(IDevice device);
}
