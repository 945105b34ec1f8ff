using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.V2 {
  /// <summary>
  /// Specific functions that generate a 32bit reference usable by the firmware depending on the element that is to be referenced
  /// </summary>
  public static partial class DeviceReference {
    /// <summary>
    /// Get the references on XMB for an <see cref="XmcStaticDataEntity"/>.
    /// </summary>
    /// <remarks>In the case the entity id a <see cref="XmcMachineStaticDataEntity"/> the references are
    /// one per module level channel contributing to the static data entity.</remarks>
    /// <param name="entity">The element to reference</param>
    /// <returns>The unique references in the XMB</returns>
    static private UInt32[] GetReferenceOnDevice(XmcMachineStaticDataEntity entity) {
      // The variable subType actually holds the processing channel type, which is passed as the
      // channel-type argument of BuildReference.
      int index;
      byte subType;
      if (entity.ProcessingBlock is XmcTachoProcessingBlock) {
        // The block index is taken from the same filtered list as for the other references to that
        // kind of block, so these scalar references line up with the block's own id.
        index = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<XmcTachoProcessingBlock>().Where(pb => pb.IsActive)
          .SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as XmcTachoProcessingBlock);
        subType = TACHO_PROCESSING_CHANNEL_TYPE;
      } else if (entity.ProcessingBlock is XmcDynamicProcessingBlock) {
        index = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().Where(pb => pb.IsActive)
          .SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as XmcDynamicProcessingBlock);
        subType = DYNAMIC_PROCESSING_CHANNEL_TYPE;
      } else if (entity.ProcessingBlock is IXmcMultiChannelProcessingBlock) {
        // The "needed in configuration" filter has to match the one used for multi-channel spectra
        // and SMax entities, or the indices would differ between them.
        index = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<IXmcMultiChannelProcessingBlock>().Where(pb => pb.IsActive && pb.IsNeededInTheCardConfiguration())
          .SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as IXmcMultiChannelProcessingBlock);
        subType = MULTI_PROCESSING_CHANNEL_TYPE;
      } else {
        throw new NotSupportedException();
      }
      if (index > 255 || index < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      // The local index is the entity's slot among the block's machine static entities in device
      // order. An entity with several device outputs produces several references.
      int[] localindex = DeviceReference.GetDeviceLocalIndex(entity.ProcessingBlock.GetEntities<XmcMachineStaticDataEntity>().Values.SortOnDeviceOrder(), entity);
      UInt32[] refs = new UInt32[localindex.Length];
      for (int i = 0; i < refs.Length; i++) {
        // Each slot is checked separately, since a long run of outputs can exceed the sub-id byte
        // even when the block index fits.
        if (localindex[i] > 255 || localindex[i] < 0) {
          throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
        }
        refs[i] = DeviceReference.BuildReference(PROCESSING_TOP_SECTION_ID, subType, (Byte)index, DeviceReference.SCALAR_SUB_TYPE, (Byte)localindex[i]);

      }
      return refs;
    }

    /// <summary>
    /// Get the references on XMB for an <see cref="XmcSElteToEntity"/>.
    /// </summary>
    /// <param name="entity">The element to reference</param>
    /// <returns>The unique references in the XMB</returns>
    static private UInt32[] GetReferenceOnDevice(XmcSElteToEntity entity) {
      // SMax entities exist only on multi-channel blocks, so only that block list is searched. Any
      // other block gives -1 and throws.
      int index = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<IXmcMultiChannelProcessingBlock>().Where(pb => pb.IsActive && pb.IsNeededInTheCardConfiguration())
        .SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as IXmcMultiChannelProcessingBlock);

      if (index > 255 || index < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }

      // If the entity is not found among the block's SMax entities, the local index array is
      // empty, and so an empty reference array is returned.
      int[] localindex = DeviceReference.GetDeviceLocalIndex(entity.ProcessingBlock.GetEntities<XmcSElteToEntity>().Values.SortOnDeviceOrder(), entity);
      UInt32[] refs = new UInt32[localindex.Length];
      for (int i = 0; i < refs.Length; i++) {
        if (localindex[i] > 255 || localindex[i] < 0) {
          throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
        }
        refs[i] = DeviceReference.BuildReference(PROCESSING_TOP_SECTION_ID, MULTI_PROCESSING_CHANNEL_TYPE, (Byte)index, DeviceReference.SCALAR_SUB_TYPE, (Byte)localindex[i]);
      }
      return refs;
    }
  }
}
