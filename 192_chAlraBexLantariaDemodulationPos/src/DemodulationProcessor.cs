using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing
{
    /// <summary>
    /// Base class for all demodulation processors
    /// </summary>
    public abstract class DemodulationProcessor : IDisposable
    {
        /// <summary>
        /// This dictionary contains of the data provider data entity controllers
        /// </summary>
        protected Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>
            DataProviderDataEntityControllers { get; private set; } = new Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>();

        /// <summary>
        /// Gets the demodulation provider
        /// </summary>
        protected IDemodulationProvider DemodulationProvider { get; }
      
        /// <summary>
        /// Gets all the entities which are provided by this processor
        /// </summary>
        public abstract IEnumerable<IDataEntity> ProvidedEntities { get; }

        /// <summary>
        /// Processes a complete data item list and adds the new calculated data items to the handed over result collection. Data is finalized after method exit
        /// </summary>
        /// <param name="inputData">The input data which shall be used for processing</param>
        /// <param name="outputDataItems">The collection where the generated output data items shall be added</param>
        public abstract void ProcessDataItems(IConsumedData inputData, ConcurrentBag<ILantariaDataItem> outputDataItems);

        /// <summary>
        /// Sets the data provier controller of the post processing provider based on the given controller collection
        /// </summary>
        public void SetDataProviderControllers(IEnumerable<IDataProviderDataEntityController> dataProviderControllers)
        {
            // A null collection is rejected up front, so DataProviderDataEntityControllers is
            // never set to null through this method.
            if (dataProviderControllers == null)
            {
                throw new ArgumentNullException(nameof(dataProviderControllers));
            }

            // The lookup is rebuilt and the old dictionary is replaced. ToDictionary throws on two
            // controllers with the same EntityIdentifier, and in that case the previous lookup
            // stays in place. An empty collection leaves an empty lookup.
            DataProviderDataEntityControllers = dataProviderControllers
                .ToDictionary(c => c.EntityIdentifier, c => c);
        }

        /// <summary>
        /// Handles <paramref name="demodulationProvider"/> as the provider handling demodulation requests
        /// </summary>
        protected DemodulationProcessor(IDemodulationProvider demodulationProvider)
        {
            // The provider is stored unchecked. GetInputWaveformDataItems reads its
            // SourceWaveform, so a null provider fails there rather than here.
            DemodulationProvider = demodulationProvider;
        }

        /// <summary>
        /// Checks if the declared input waveform exists and returns it
        /// </summary>
        protected IEnumerable<ILantariaWaveformDataItem> GetInputWaveformDataItems(IEnumerable<ILantariaDataItem> dataItems)
        {
            // Only waveform items whose identifier equals the configured source waveform are kept.
            // Other item types and other sources are dropped, so an input without the source gives
            // an empty array, not null. ToArray takes the result once, so later enumeration does
            // not filter again.
            return dataItems.OfType<ILantariaWaveformDataItem>()
                .Where(wf => wf.EntityIdentifier.Equals(DemodulationProvider.SourceWaveform.Identifier))
                .ToArray();
        }

        /// <summary>
        /// Disposes the processor
        /// </summary>
        public abstract void Dispose();
    }
}
