namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Catalog;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.UndoRedo;
    using System;
    using System.Collections.Generic;
    

    /// <summary>
    ///     Provides configuration object structure.
    /// </summary>
    public interface ICymeDorConfiguration : IConfigurationRootNode, ITrackable, IMachineryContainer
    {
        /// <summary>
        /// Gets the hardware devices.
        /// </summary>
        ItemCollection<HardwareDevice> HardwareDevices { get; }

        /// <summary>
        /// Gets or sets the sensor chain catalog on which the sensors of the chains are kept.
        /// </summary>
        SensorChainCatalog SensorChainCatalog { get; set; }

        /// <summary>
        /// Gets the processing blocks.
        /// </summary>
        /// <typeparam name="TProcessingBlock">The type of the processing block.</typeparam>
        /// <param name="filter">The filter.</param>
        /// <returns>The processing blocks.</returns>
        IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter) where TProcessingBlock : ProcessingBlock;

        /// <summary>
        /// Gets the processing blocks.
        /// </summary>
        /// <typeparam name="TProcessingBlock">The type of the processing block.</typeparam>
        /// <returns>The processing blocks.</returns>
        IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>() where TProcessingBlock : ProcessingBlock;
        
        /// <summary>
        ///     Gets all active entities.
        /// </summary>
        /// <returns>
        /// all active entities.
        /// </returns>
        IEnumerable<ILantariaEntity> GetAllActiveEntities();

    }
}
