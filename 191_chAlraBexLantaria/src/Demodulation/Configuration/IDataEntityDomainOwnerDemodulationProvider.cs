using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
    /// <summary>
    /// Base interface for data entity domain owners providing a demodulation.
    /// </summary>
    public interface IDataEntityDomainOwnerDemodulationProvider :
        IDemodulationProvider,
        IDataEntityDomainOwner,
        IStaticDataEntityOwner,
        IDataEntityOwner,
        IInputChannelOwner
    {
        /// <summary> Gets the demodulation (extracted) data entities. </summary>
        LantariaObservableCollection<IDataEntity> DemodulationExtractedDataEntities { get; }

        /// <summary> Gets the demodulation source. </summary>
        IDemodulationSource DemodulationSource { get; }

        /// <summary> Gets the processing block. </summary>
        new ProcessingBlock ProcessingBlock { get; }

        /// <summary>
        /// Gets the data entity domains of this owner. ProcessingBlock above is redeclared with
        /// new, so through this interface it hides the member inherited from IDemodulationProvider.
        /// </summary>
        IEnumerable<DataEntityDomain> Domains { get; }
    }
}
