using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Monitoring
{
    /// <summary>
    /// Defines an interface for factories capable of creating monitoring sections needed for a specific processing block.
    /// </summary>
    public interface IMonitoringSectionFactory
    {
        /// <summary>
        /// Determines whether this factory is applicable for the specified processing block.
        /// </summary>
        /// <param name="processingBlock">The <see cref="IProcessingBlock"/> for which the factory should be applicable.</param>
        bool IsApplicable(IProcessingBlock processingBlock);

        /// <summary>
        /// Adds the monitoring sections to the specified processing block.
        /// </summary>
        /// <param name="processingBlock">The <see cref="IProcessingBlock"/> to which the monitoring sections should be added.</param>
        void AddMonitoringSection(IProcessingBlock processingBlock);

        /// <summary>
        /// Removes the monitoring sections of the specified processing block.
        /// </summary>
        /// <param name="processingBlock">The <see cref="IProcessingBlock"/> whose monitoring sections should be removed.</param>
        void RemoveMonitoringSection(IProcessingBlock processingBlock);
    }
}
