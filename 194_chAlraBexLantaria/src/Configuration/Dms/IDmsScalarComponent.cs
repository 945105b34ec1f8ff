using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// An interface for a Dms scalar component.
    /// </summary>
    /// <seealso cref="IScalarComponent"/>
    public interface IDmsScalarComponent : IScalarComponent, IProvidedObject
    {
        /// <summary>
        /// Gets the device reference.
        /// </summary>
        /// <value>
        /// The device reference.
        /// </value>
        uint DeviceReference { get; }

        /// <summary>
        /// Gets the data entity which produced this component.
        /// </summary>
        /// <value>
        /// The data entity which produced this component. Never <see langword="null"/>.
        /// </value>
        IDmsStaticDataEntity DataEntity { get; }

        /// <summary>
        /// Tries to get the parent tacho processing block.
        /// </summary>
        /// <param name="tachoProcessingBlock">The tacho processing block.</param>
        /// <returns><see langword="true"/> if a tacho processing block is a logical ancestor; otherwise <see langword="false"/>.</returns>
        bool TryGetParentTachoProcessingBlock(out DmsXtranTachoProcessingBlock tachoProcessingBlock);

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        int Index { get; }
    }
}
