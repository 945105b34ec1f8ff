using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   /// <summary>
   /// Hardware device with its input channels and the per-input current consumption used for power
   /// budgeting.
   /// </summary>
   public interface IDevice: IConfigurationNode
   {
      /// <summary>
      /// Null when the device is not placed in a slot.
      /// </summary>
      int? SlotNumber { get; }
      DeviceType DeviceType { get; }
      IEnumerable<IInputChannel> InputChannels { get; }
      CurrentConsumption DeviceCurrentConsumption { get; }
      /// <summary>
      /// Powered counts may be lower than the total counts; consumption per input applies to
      /// powered inputs.
      /// </summary>
      int NumberOfDynamicInput { get; }
      int NumberOfPoweredDynamicInput { get; }
      CurrentConsumption ConsumptionPerDynamicInput { get; }
      int NumberOfDcInput { get; }
      int NumberOfPoweredDcInput { get; }
      CurrentConsumption ConsumptionPerDcInput { get; }
      int NumberOfTachoInput { get; }
      int NumberOfPoweredTachoInput { get; }
      CurrentConsumption ConsumptionPerTacho { get; }
      int NumberOfRelays { get; }
      CurrentConsumption ConsumptionPerRelay { get; }
      int NumberOfDcOutputs { get; }
      CurrentConsumption ConsumptionPerDcOutput { get; }

      /// <summary>
      /// Returns only the input channels of type T.
      /// </summary>
      IEnumerable<T> GetInputChannels<T>() where T: IInputChannel;

      /// <summary>Gets of ProcessingBlocks of type TProcessingBlock</summary>
      /// <param name="list">A List of T instances</param>
      /// <param name="filter">A filter to apply on blocks to select if needed</param>
      void GetProcessingBlocks<TProcessingBlock>( List<TProcessingBlock> list,
                                                     Func<TProcessingBlock, bool> filter ) where TProcessingBlock: ProcessingBlock;

      /// <summary>
      /// Overload without a filter; returns every block of the requested type.
      /// </summary>
      IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>() where TProcessingBlock: ProcessingBlock;

      /// <summary>Gets of ProcessingBlocks of type TProcessingBlock</summary>
      /// <typeparam name="TProcessingBlock">A ProcessingBlock Type</typeparam>
      /// <param name="filter">A filter to apply on blocks to select if needed</param>
      IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>( Func<TProcessingBlock, bool> filter ) where TProcessingBlock: ProcessingBlock;

      /// <summary>Gets entities of type TEntity</summary>
      /// <param name="entities">A Dictionary of T instances</param>
      void GetEntities<TEntity>( Dictionary<Guid, TEntity> entities ) where TEntity: class, IDataEntity;

      /// <summary>
      /// Returns entities keyed by their Guid, so each identifier appears at most once.
      /// </summary>
      Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity: class, IDataEntity;
   }
}
