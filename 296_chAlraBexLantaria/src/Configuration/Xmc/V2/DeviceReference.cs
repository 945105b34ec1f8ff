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
    /// The top section fills the upper 4 bits of the reference, so every section id must stay in
    /// 0-15.
    /// </summary>
    private const byte INPUT_TOP_SECTION_ID = 0;
    private const byte OUTPUT_TOP_SECTION_ID = 2;

    /// <summary>
    /// The input channel types share one 4-bit field within the input section. Each value must stay
    /// unique there and in 0-15.
    /// </summary>
    private const byte TACHO_INPUT_CHANNEL_TYPE = 0;
    private const byte DYNAMIC_INPUT_CHANNEL_TYPE = 1;
    private const byte DIGITALPIN_INPUT_CHANNEL_TYPE = 2;
    private const byte DIGITALHOST_INPUT_CHANNEL_TYPE = 3;
    private const byte TACHOBUS_INPUT_CHANNEL_TYPE = 4;

    /// <summary>
    /// The processing channel types are only unique within the processing section. The same numbers
    /// are reused in the input and output sections.
    /// </summary>
    public const byte TACHO_PROCESSING_CHANNEL_TYPE = 0;
    private const byte DIGITAL_PROCESSING_CHANNEL_TYPE = 2;
    private const byte MULTI_PROCESSING_CHANNEL_TYPE = 3;

    private const byte DIGITALPIN_OUTPUT_CHANNEL_TYPE = 0;
    private const byte DIGITALOCBUS_OUTPUT_CHANNEL_TYPE = 1;
    private const byte DIGITALHOST_OUTPUT_CHANNEL_TYPE = 2;
    private const byte EVENTHOST_OUTPUT_CHANNEL_TYPE = 3;

    private const byte REF_TO_CHANNEL_SUB_TYPE = 0;

    /// <summary>
    /// Indicate the sensor ok check channel
    /// </summary>
    public const byte DYNAMIC_PROCESSING_BLOCK_SENSOR_OK_CHECK_SUB_ID = 20;
    /// <summary>
    /// This sub-id goes in the last byte of a scalar reference. It must not collide with the local
    /// indices that static data entities place in that byte for the same block.
    /// </summary>
    public const byte TACHO_PROCESSING_BLOCK_SENSOR_OK_CHECK_SUB_ID = 19;

    public const byte PROCESSING_TOP_SECTION_ID = 1;
    public const byte DYNAMIC_PROCESSING_CHANNEL_TYPE = 1;

    /// <summary>
    /// The sub-type goes through the 4-bit check in BuildReference, so any new sub-type must stay
    /// in 0-15.
    /// </summary>
    public const byte NOT_APPLICABLE_SUB_TYPE = 0;
    public const byte SCALAR_SUB_TYPE = 1;
    public const byte WAVEFORM_SUB_TYPE = 2;
    public const byte SPECTRUM_SUB_TYPE = 3;

    /// <summary>
    /// Get the reference on XMB for a <see cref="XmcTachoInputChannel"/>
    /// </summary>
    /// <param name="channel">The element to reference</param>
    /// <returns>the unique reference in the XMB</returns>
    public static UInt32 GetReferenceOnDevice(XmcTachoInputChannel channel) {
      // InputId is range-checked before the byte cast, because the cast would otherwise silently
      // wrap values above 255.
      if (channel.InputId > 255 || channel.InputId < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      return DeviceReference.BuildReference(INPUT_TOP_SECTION_ID, TACHO_INPUT_CHANNEL_TYPE, (Byte)channel.InputId, REF_TO_CHANNEL_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
    }

    /// <summary>
    /// Get the reference on XMB for a <see cref="XmcTachoInputChannel"/>
    /// </summary>
    /// <param name="channel">The element to reference</param>
    /// <returns>the unique reference in the XMB</returns>
    public static UInt32 GetTachoBusLineReferenceOnDevice(XmcTachoInputChannel channel) {
      // The tacho bus line uses the same channel byte as the input id, so it gets the same 0-255
      // check.
      if (channel.InputTachoBusLine > 255 || channel.InputTachoBusLine < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      return DeviceReference.BuildReference(INPUT_TOP_SECTION_ID, TACHOBUS_INPUT_CHANNEL_TYPE, (Byte)channel.InputTachoBusLine, REF_TO_CHANNEL_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
    }

    /// <summary>
    /// Get the reference on XMB for a <see cref="XmcDynamicInputChannel"/>
    /// </summary>
    /// <param name="channel">The element to reference</param>
    /// <returns>the unique reference in the XMB</returns>
    public static UInt32 GetReferenceOnDevice(XmcDynamicInputChannel channel) {
      if (channel.InputId > 255 || channel.InputId < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      return DeviceReference.BuildReference(INPUT_TOP_SECTION_ID, DYNAMIC_INPUT_CHANNEL_TYPE, (Byte)channel.InputId, REF_TO_CHANNEL_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
    }

    /// <summary>
    /// Build the 32bit reference using a proven algorithm in the firmware
    /// </summary>
    /// <param name="processingBlock">The element to reference</param>
    /// <returns>The unique reference to use in the XMB for this element</returns>
    public static UInt32 GetReferenceOnDevice(XmcTachoProcessingBlock processingBlock) {
      // The channel id is the block's position among the card's active tacho blocks in device
      // order, as for its static entities. Adding, removing or reordering blocks shifts the ids of
      // the blocks after it. A block not found in the list gives -1 and is rejected below.
      int id = processingBlock.Card.ProcessingBlocks.AsReadOnly<XmcTachoProcessingBlock>().Where(pb => pb.IsActive).SortOnDeviceOrder().IndexOf(processingBlock);
      if (id > 255 || id < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      return DeviceReference.BuildReference(PROCESSING_TOP_SECTION_ID, TACHO_PROCESSING_CHANNEL_TYPE, (Byte)id, NOT_APPLICABLE_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
    }

    /// <summary>
    /// Build the 32bit reference using a proven algorithm in the firmware
    /// </summary>
    /// <param name="processingBlock">The element to reference</param>
    /// <returns>The unique reference to use in the XMB for this element</returns>
    public static UInt32 GetReferenceOnDevice(XmcDynamicProcessingBlock processingBlock) {
      // Only active dynamic blocks are counted, so an inactive block before this one does not take
      // up an id. An inactive block itself is not found, gives -1, and throws.
      int id = processingBlock.Card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().Where(pb => pb.IsActive).SortOnDeviceOrder().IndexOf(processingBlock);
      if (id > 255 || id < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      return DeviceReference.BuildReference(PROCESSING_TOP_SECTION_ID, DYNAMIC_PROCESSING_CHANNEL_TYPE, (Byte)id, NOT_APPLICABLE_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
    }

    /// <summary>
    /// Get the references on XMB for an <see cref="XmcStaticDataEntity"/>.
    /// </summary>
    /// <remarks>In the case the entity id a <see cref="XmcMachineStaticDataEntity"/> the references are
    /// one per module level channel contributing to the static data entity.</remarks>
    /// <param name="entity">The element to reference</param>
    /// <returns>The unique references in the XMB</returns>
    static public UInt32[] GetReferenceOnDevice(XmcStaticDataEntity entity) {
      // Only the machine and SMax static entities have references. Any other subtype throws
      // NotSupportedException.
      XmcMachineStaticDataEntity machineDataEntity = entity as XmcMachineStaticDataEntity;
      if (machineDataEntity != null) {
        return GetReferenceOnDevice(machineDataEntity);
      }
      XmcSElteToEntity sElteToEntity = entity as XmcSElteToEntity;
      if (sElteToEntity != null) {
        return GetReferenceOnDevice(sElteToEntity);
      }
      throw new NotSupportedException();
    }

    /// <summary>
    /// Get the reference on XMB for an <see cref="XmcSpectrumDataEntity"/>.
    /// </summary>
    /// <param name="entity">The element to reference</param>
    /// <returns>The unique reference in the XMB</returns>
    static public UInt32 GetReferenceOnDevice(IXmcSpectrumDataEntity entity) {
      byte channelType;
      int index;
      // The index must be computed from the same filtered and sorted list that defines the block's
      // own id. Otherwise the spectrum would point at another block's output.
      if (entity is XmcSpectrumDataEntity) {
        channelType = DYNAMIC_PROCESSING_CHANNEL_TYPE;
        XmcDynamicProcessingBlock processingBlock = ((XmcSpectrumDataEntity)entity).ProcessingBlock as XmcDynamicProcessingBlock;
        index = processingBlock.Card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().Where(pb => pb.IsActive)
          .SortOnDeviceOrder().IndexOf((XmcDynamicProcessingBlock)(entity.ProcessingBlock));
      } else if (entity is IXmcMultiChannelSpectrumDataEntity && ((IXmcMultiChannelSpectrumDataEntity)entity).IsDataProducedByCard) {
        channelType = MULTI_PROCESSING_CHANNEL_TYPE;
        IXmcMultiChannelProcessingBlock processingBlock = entity.ProcessingBlock as IXmcMultiChannelProcessingBlock;
        // Multi-channel blocks that are not needed in the card configuration are left out of the
        // count. This keeps the ids the same as those used for their static entities.
        index = processingBlock.Card.ProcessingBlocks.AsReadOnly<IXmcMultiChannelProcessingBlock>().Where(pb => pb.IsActive && pb.IsNeededInTheCardConfiguration())
          .SortOnDeviceOrder().IndexOf((IXmcMultiChannelProcessingBlock)(entity.ProcessingBlock));
      } else {
        throw new NotSupportedException();
      }
      if (index > 255 || index < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      return DeviceReference.BuildReference(PROCESSING_TOP_SECTION_ID, channelType, (Byte)index, SPECTRUM_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
    }

    /// <summary>
    /// Get the reference on XMB for an <see cref="XmcWaveformDataEntity"/>.
    /// </summary>
    /// <remarks>In the case the entity is a direct waveform, the reference points to the dynamic input.
    /// Otherwise the reference points to the waveform output of the dynamic processing block.</remarks>
    /// <param name="entity">The element to reference</param>
    /// <returns>The unique reference in the XMB</returns>
    public static UInt32 GetReferenceOnDevice(XmcWaveformDataEntity entity) {
      // The index is taken among active dynamic blocks. If the processing block is not a dynamic
      // block, the lookup is done on null and does not match any block.
      int index = entity.ProcessingBlock.Card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().Where(pb => pb.IsActive)
        .SortOnDeviceOrder().IndexOf(entity.ProcessingBlock as XmcDynamicProcessingBlock);
      if (index > 255 || index < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      // A direct waveform is addressed in the input section rather than as a waveform sub-type of
      // the processing block.
      if (entity is IDirectWaveformDataEntity) {
        return DeviceReference.BuildReference(INPUT_TOP_SECTION_ID, DYNAMIC_PROCESSING_CHANNEL_TYPE, (Byte)index, NOT_APPLICABLE_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
      }
      if (index > 255 || index < 0) {
        throw new ArgumentOutOfRangeException(ExceptionMessages.ArgReferenceId, String.Format(ExceptionMessages.ReferenceIdTooFarAway, Byte.MinValue, Byte.MaxValue));
      }
      return DeviceReference.BuildReference(PROCESSING_TOP_SECTION_ID, DYNAMIC_PROCESSING_CHANNEL_TYPE, (Byte)index, WAVEFORM_SUB_TYPE, NOT_APPLICABLE_SUB_TYPE);
    }

    /// <summary>
    /// Get the index to define the entities from the list of the same type contributing to one processing block output
    /// </summary>
    /// <param name="entities">The entities contributing to one processing block output</param>
    /// <param name="entity">The entity for which we are looking the references</param>
    /// <returns>The list of index of all processing block output channel(s) that are based on the entity</returns>
    public static int[] GetDeviceLocalIndex(IEnumerable<XmcMachineStaticDataEntity> entities, XmcMachineStaticDataEntity entity) {
      // Each entity takes DeviceOutputCount consecutive slots. For example, with counts 2, 3 and
      // 1, the second entity gets {2, 3, 4} and the third gets {5}.
      int index = 0;
      foreach (XmcMachineStaticDataEntity e in entities) {
        // Matching is by Id, not by reference. An entity that is not in the list gives an empty
        // array.
        if (e.Id.Equals(entity.Id)) {
          int[] refs = new int[e.DeviceOutputCount];
          for (int i = 0; i < refs.Length; i++) {
            refs[i] = index + i;
          }
          return refs;
        }
        index += e.DeviceOutputCount;
      }
      return new int[0];
    }

    /// <summary>
    /// Get the index to define the entities from the list of the same type contributing to one processing block output
    /// </summary>
    /// <param name="entities">The entities contributing to one processing block output</param>
    /// <param name="entity">The entity for which we are looking the references</param>
    /// <returns>The list of index of all processing block output channel(s) that are based on the entity</returns>
    public static int[] GetDeviceLocalIndex(IEnumerable<XmcSElteToEntity> entities, XmcSElteToEntity entity) {
      // Each SMax entity takes exactly one slot, so its local index is its position in the list.
      int index = 0;
      foreach (XmcSElteToEntity e in entities) {
        if (e.Id.Equals(entity.Id)) {
          return new int[] { index };
        }
        index += 1;
      }
      return new int[0];
    }

    /// <summary>
    /// Extract the channelID of the reference to use in the firmware
    /// </summary>
    /// <param name="reference">The reference to use in the XMB</param>
    /// <returns>The relative index of the element to reference</returns>
    public static Byte ExtractChannelId(uint reference) {
      // Byte 2 holds the channel id because BuildReference writes it there. Both sides use
      // BitConverter, so the byte order matches on the same machine.
      return BitConverter.GetBytes(reference)[2];
    }

    /// <summary>
    /// Create a reference to the <see cref="XmcDynamicProcessingBlock"/> Sensor Ok check
    /// </summary>
    /// <param name="processingBlock">The processing block</param>
    /// <returns>Reference to use in the XMB</returns>
    public static UInt32 BuildProcessingBlockSensorOkCheckReference(XmcDynamicProcessingBlock processingBlock) {
      // The channel id is taken from the block's own reference, so the sensor check follows the
      // same active-block ordering as the block.
      return BuildReference(PROCESSING_TOP_SECTION_ID, DYNAMIC_PROCESSING_CHANNEL_TYPE, ExtractChannelId(GetReferenceOnDevice(processingBlock)), SCALAR_SUB_TYPE, DYNAMIC_PROCESSING_BLOCK_SENSOR_OK_CHECK_SUB_ID);
    }

    /// <summary>
    /// Create a reference to the <see cref="XmcTachoProcessingBlock"/> Sensor Ok check
    /// </summary>
    /// <param name="processingBlock">The processing block</param>
    /// <returns>Reference to use in the XMB</returns>
    public static UInt32 BuildProcessingBlockSensorOkCheckReference(XmcTachoProcessingBlock processingBlock) {
      return BuildReference(PROCESSING_TOP_SECTION_ID, TACHO_PROCESSING_CHANNEL_TYPE, ExtractChannelId(GetReferenceOnDevice(processingBlock)), SCALAR_SUB_TYPE, TACHO_PROCESSING_BLOCK_SENSOR_OK_CHECK_SUB_ID);
    }


    /// <summary>
    /// A dual-shaft relative block with no active SMax entity produces no card output. It is left
    /// out of multi-channel numbering. All other multi-channel blocks are always kept.
    /// </summary>
    public static bool IsNeededInTheCardConfiguration(this IXmcMultiChannelProcessingBlock processingBlock) {
      XmcDualShaftRelativeProcessingBlock xmcDualShaftRelativeProcessingBlock = processingBlock as XmcDualShaftRelativeProcessingBlock;
      if (xmcDualShaftRelativeProcessingBlock != null ) {
        // Filtering on IsActive before OfType means inactive SMax entities do not count.
        if (!xmcDualShaftRelativeProcessingBlock.Entities.Where(e => e.IsActive).OfType<XmcSElteToEntity>().Any()) {
          return false;
        }
      }
      return true;
    }


    /// <summary>
    /// This method will compose a reference with 4 bits in the topSection, 4 bits in channelType, 8 bits in channelId, 8 bits in subType and 8 bits subId
    /// </summary>
    /// <param name="topSectionId">The value compose on 4bits</param>
    /// <param name="channelType">The value composed on 4bits</param>
    /// <param name="channelId">The value composed on 8 bits</param>
    /// <param name="subType">The value composed on 8 bits</param>
    /// <param name="subId">The value compose on 8 bits</param>
    /// <returns>The value to use in reference in the firmware</returns>
    public static UInt32 BuildReference(byte topSectionId, byte channelType, byte channelId, byte subType, byte subId) {
      // channelId and subId fill a whole byte and need no check. subType is held to 0-15 even
      // though it has a full byte.
      if ((topSectionId & (~15)) > 0) {//Verify that the topSectionId is contain on 4 bits (0-15)
        throw new ArgumentOutOfRangeException(nameof(topSectionId), ExceptionMessages.TooBig4BigEndingBitsErrorMessage);
      }
      if ((channelType & (~15)) > 0) {//Verify that the channelType is contain on 4 bits (0-15)
        throw new ArgumentOutOfRangeException(nameof(channelType), ExceptionMessages.TooBig4BigEndingBitsErrorMessage);
      }
      if ((subType & (~15)) > 0) {//Verify that the subType is contain on 4 bits (0-15)
        throw new ArgumentOutOfRangeException(nameof(subType), ExceptionMessages.TooBig4BigEndingBitsErrorMessage);
      }
      // The bytes are laid out least significant first. On a little-endian machine, section 1,
      // type 1, channel 5, sub-type 1 and sub-id 20 give 0x11050114.
      byte[] reference = new byte[4];
      // The shift leaves the section in the upper nibble and the channel type in the lower nibble.
      // This relies on the two range checks above.
      reference[3] = (byte)((topSectionId << 4) + channelType);
      reference[2] = channelId;
      reference[1] = subType;
      reference[0] = subId;
      return BitConverter.ToUInt32(reference, 0);
    }
  }
}
