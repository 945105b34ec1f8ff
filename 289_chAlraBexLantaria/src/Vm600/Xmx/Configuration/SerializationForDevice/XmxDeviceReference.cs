/*
 * Encodes where an input, processing block or data entity lives on an XMX device as a 32-bit
 * reference, and supplies the device strings for window types. Every reference goes through
 * BuildReference, which packs a 4-bit top section and a 4-bit channel type into the top byte,
 * followed by a channel id, a sub type and a sub id; ExtractChannelId reads the channel id back.
 * Inputs take their channel id from CHANNEL_ID_MAPPING or from a bus line number. Blocks and their
 * entities take it from the block's position among the device's active blocks of the same kind, in
 * device order. Scalar entities also get sub ids from GetDeviceLocalIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;

public static class XmxDeviceReference
{
  /// <summary>
  /// Top section ids go in the upper 4 bits of the top byte; the methods below mostly pass them as
  /// literals (0 for inputs, 1 for processing).
  /// </summary>
  private const byte INPUT_TOP_SECTION_ID = 0;
  public const byte PROCESSING_TOP_SECTION_ID = 1;
  private const byte OUTPUT_TOP_SECTION_ID = 2;
  /// <summary>
  /// Input channel types within section 0; tacho inputs, dynamic inputs and tacho bus lines are
  /// built below with 0, 1 and 4.
  /// </summary>
  private const byte TACHO_INPUT_CHANNEL_TYPE = 0;
  private const byte DYNAMIC_INPUT_CHANNEL_TYPE = 1;
  private const byte DIGITALPIN_INPUT_CHANNEL_TYPE = 2;
  private const byte DIGITALHOST_INPUT_CHANNEL_TYPE = 3;
  private const byte TACHOBUS_INPUT_CHANNEL_TYPE = 4;
  /// <summary>
  /// Processing channel types within section 1; speed blocks are encoded as 0, dynamic blocks as 1
  /// and multi-channel blocks as 3.
  /// </summary>
  public const byte TACHO_PROCESSING_CHANNEL_TYPE = 0;
  public const byte DYNAMIC_PROCESSING_CHANNEL_TYPE = 1;
  private const byte DIGITAL_PROCESSING_CHANNEL_TYPE = 2;
  private const byte MULTI_PROCESSING_CHANNEL_TYPE = 3;
  private const byte DIGITALPIN_OUTPUT_CHANNEL_TYPE = 0;
  private const byte DIGITALOCBUS_OUTPUT_CHANNEL_TYPE = 1;
  private const byte DIGITALHOST_OUTPUT_CHANNEL_TYPE = 2;
  private const byte EVENTHOST_OUTPUT_CHANNEL_TYPE = 3;
  /// <summary>
  /// Sub types fill the second-lowest byte: input and block references use 0, scalar references 1,
  /// waveforms 2 and spectra 3.
  /// </summary>
  public const byte NOT_APPLICABLE_SUB_TYPE = 0;
  private const byte REF_TO_CHANNEL_SUB_TYPE = 0;
  public const byte SCALAR_SUB_TYPE = 1;
  public const byte WAVEFORM_SUB_TYPE = 2;
  public const byte SPECTRUM_SUB_TYPE = 3;
  /// <summary>
  /// Fixed sub ids that the sensor-OK check references put in the lowest byte next to the block's
  /// channel id.
  /// </summary>
  public const byte DYNAMIC_PROCESSING_BLOCK_SENSOR_OK_CHECK_SUB_ID = 20;
  public const byte TACHO_PROCESSING_BLOCK_SENSOR_OK_CHECK_SUB_ID = 19;

  /// <summary>
  /// Dynamic inputs 1 to 16 map to ids 0 to 15, and auxiliary inputs 1 to 4 map to 0 to 3, so ids
  /// overlap; only the channel type chosen by the calling method separates them in a reference. An
  /// input id absent from the map makes the indexer throw KeyNotFoundException.
  /// </summary>
  public static readonly IReadOnlyDictionary<XmxInputId, int> CHANNEL_ID_MAPPING = new Dictionary<XmxInputId, int>()
  {
    {
      XmxInputId.DynInput1,
      0
    },
    {
      XmxInputId.DynInput2,
      1
    },
    {
      XmxInputId.DynInput3,
      2
    },
    {
      XmxInputId.DynInput4,
      3
    },
    {
      XmxInputId.DynInput5,
      4
    },
    {
      XmxInputId.DynInput6,
      5
    },
    {
      XmxInputId.DynInput7,
      6
    },
    {
      XmxInputId.DynInput8,
      7
    },
    {
      XmxInputId.DynInput9,
      8
    },
    {
      XmxInputId.DynInput10,
      9
    },
    {
      XmxInputId.DynInput11,
      10
    },
    {
      XmxInputId.DynInput12,
      11
    },
    {
      XmxInputId.DynInput13,
      12
    },
    {
      XmxInputId.DynInput14,
      13
    },
    {
      XmxInputId.DynInput15,
      14
    },
    {
      XmxInputId.DynInput16,
      15
    },
    {
      XmxInputId.AuxInput1,
      0
    },
    {
      XmxInputId.AuxInput2,
      1
    },
    {
      XmxInputId.AuxInput3,
      2
    },
    {
      XmxInputId.AuxInput4,
      3
    }
  };

  /// <summary>
  /// A tacho input is section 0, type 0, with the mapped input id as channel id; for example
  /// AuxInput2 gives channel id 1.
  /// </summary>
  public static uint GetReferenceOnDevice(XmxTachoInputChannel channel)
  {
    return BuildReference(
      INPUT_TOP_SECTION_ID,
      TACHO_INPUT_CHANNEL_TYPE,
      (byte) CHANNEL_ID_MAPPING[channel.InputId.Value],
      NOT_APPLICABLE_SUB_TYPE,
      NOT_APPLICABLE_SUB_TYPE);
  }

  /// <summary>
  /// A same-device reference whose channel is an XmxTachoInputChannel is addressed directly as an
  /// input. Otherwise it points at the system bus line carrying the signal: section 0, type 4,
  /// channel id equal to the line number. Returns 0 when the channel, its device, rack or bus usage
  /// is null, or when no connection is found. Single throws if the connection uses zero lines or
  /// more than one, and a line number above 255 is truncated by the byte cast.
  /// </summary>
  public static uint GetTachoBusLineReferenceOnDevice(XmxTachoInputChannelReference channel)
  {
    if (channel.IsReferencedChannelOnTheSameDevice)
    {
      if (channel.Vm600TachoInputChannel is XmxTachoInputChannel vm600TachoInputChannel)
        return GetReferenceOnDevice(vm600TachoInputChannel);
    }
    IVm600TachoInputChannel vm600TachoInputChannel1 = channel.Vm600TachoInputChannel;
    ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages.ConnectionUsage connection;
    if (((IVm600InputChannel) vm600TachoInputChannel1)?.Device?.Rack?.SystemBusUsage == null || !ch.AlraBex.Lantaria.Vm600.Bus.Vm600BusAgent.TryGetConnection(vm600TachoInputChannel1.Device.Rack.SystemBusUsage, vm600TachoInputChannel1, out connection))
      return 0;
    int lineNumber = connection.GetUsedLines().Single<ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors.SystemBusLineDescriptor>().LineNumber;
    return XmxDeviceReference.BuildReference(0, 4, (byte) lineNumber, 0, 0);
  }

  /// <summary>
  /// A dynamic input is section 0, type 1, with the mapped input id as channel id.
  /// </summary>
  public static uint GetReferenceOnDevice(IXmxDynamicInputChannel channel)
  {
    return XmxDeviceReference.BuildReference(0, 1, (byte) XmxDeviceReference.CHANNEL_ID_MAPPING[channel.InputId.Value], 0, 0);
  }

  /// <summary>
  /// A speed block is section 1, type 0; its channel id is its position among active speed blocks
  /// in device order, so the second active speed block gets channel id 1.
  /// </summary>
  public static uint GetReferenceOnDevice(XmxSpeedProcessingBlock processingBlock)
  {
    // As in the dynamic overload, only active speed blocks are counted here, so this index matches
    // the one GetReferenceOnDevice(XmxStaticDomainDataEntity) computes for the same
    // block.
    int num = processingBlock.Device.GetProcessingBlocks<XmxSpeedProcessingBlock>().Where<XmxSpeedProcessingBlock>(pb => pb.IsActive).SortOnDeviceOrder<XmxSpeedProcessingBlock>().IndexOf<XmxSpeedProcessingBlock>(processingBlock);
    // A position outside 0 to 255 cannot fit the one-byte channel id field, so it throws.
    if (num > byte.MaxValue || num < 0)
      throw new ArgumentOutOfRangeException(nameof (processingBlock), $"Processing block can not be referenced on device because on device reference for this block index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
    return XmxDeviceReference.BuildReference(1, 0, (byte) num, 0, 0);
  }

  /// <summary>
  /// A dynamic block is section 1, type 1, indexed among active dynamic blocks. The waveform,
  /// spectrum and static-domain references repeat this index so that they name the same channel id.
  /// </summary>
  public static uint GetReferenceOnDevice(XmxDynamicProcessingBlock processingBlock)
  {
    int num = processingBlock.Device.GetProcessingBlocks<XmxDynamicProcessingBlock>().Where<XmxDynamicProcessingBlock>(pb => pb.IsActive).ToList<XmxDynamicProcessingBlock>().SortOnDeviceOrder<XmxDynamicProcessingBlock>().IndexOf<XmxDynamicProcessingBlock>(processingBlock);
    if (num > byte.MaxValue || num < 0)
      throw new ArgumentOutOfRangeException(nameof (processingBlock), $"Processing block can not be referenced on device because on device reference for this block index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
    return XmxDeviceReference.BuildReference(1, 1, (byte) num, 0, 0);
  }

  /// <summary>
  /// Returns an array because a scalar entity can span several consecutive device outputs, one
  /// reference each. Entity types other than the three handled throw NotSupportedException.
  /// </summary>
  public static uint[] GetReferenceOnDevice(IXmxStaticDataEntity entity)
  {
    switch (entity)
    {
      case XmxStaticDomainDataEntity _:
        return XmxDeviceReference.GetReferenceOnDevice((XmxStaticDomainDataEntity) entity);
      case XmxSMaxStaticDataEntity _:
        return XmxDeviceReference.GetReferenceOnDeviceForMultiChannelProcessingBlock<XmxSMaxStaticDataEntity>((XmxSMaxStaticDataEntity) entity);
      case XmxVMaxStaticDataEntity _:
        return XmxDeviceReference.GetReferenceOnDeviceForMultiChannelProcessingBlock<XmxVMaxStaticDataEntity>((XmxVMaxStaticDataEntity) entity);
      default:
        throw new NotSupportedException();
    }
  }

  /// <summary>
  /// Spectra use sub type 3 and sub id 0. A single-channel spectrum goes through its dynamic block
  /// with type 1. A multi-channel spectrum is accepted only when the card produces its data; it
  /// uses type 3 and the block's position among active multi-channel blocks. Anything else throws
  /// NotSupportedException.
  /// </summary>
  public static uint GetReferenceOnDevice(this IXmxSpectrumDataEntity entity)
  {
    byte num1;
    int num2;
    switch (entity)
    {
      case XmxSpectrumDataEntity _:
        num1 = 1;
        num2 = ((XmxDynamicProcessingBlock) entity.ProcessingBlock).Device.GetProcessingBlocks<XmxDynamicProcessingBlock>().Where<XmxDynamicProcessingBlock>(pb => pb.IsActive).ToList<XmxDynamicProcessingBlock>().SortOnDeviceOrder<XmxDynamicProcessingBlock>().IndexOf<XmxDynamicProcessingBlock>(entity.ProcessingBlock as XmxDynamicProcessingBlock);
        break;
      case IXmxMultiChannelSpectrumDataEntity _:
        if (((IXmxMultiChannelSpectrumDataEntity) entity).IsDataProducedByCard)
        {
          num1 = 3;
          num2 = ((IXmxMultiChannelSpectrumDataEntity) entity).ProcessingBlock.Device.GetProcessingBlocks<ProcessingBlock>().OfType<IXmxMultiChannelProcessingBlock>().Where<IXmxMultiChannelProcessingBlock>(pb => pb.IsActive).ToList<IXmxMultiChannelProcessingBlock>().SortOnDeviceOrder<IXmxMultiChannelProcessingBlock>().IndexOf(entity.ProcessingBlock as IXmxMultiChannelProcessingBlock);
          break;
        }
        throw new NotSupportedException();
      default:
        throw new NotSupportedException();
    }
    if (num2 > byte.MaxValue || num2 < 0)
      throw new ArgumentOutOfRangeException(nameof (entity), $"Entity can not be referenced on device because on device reference for its processing block index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
    return XmxDeviceReference.BuildReference(1, num1, (byte) num2, 3, 0);
  }

  /// <summary>
  /// The dynamic block's index among active dynamic blocks sets the channel id. A direct waveform
  /// is addressed in the input section as type 1 with that block index. Any other waveform is
  /// section 1, type 1, sub type 2.
  /// </summary>
  public static uint GetReferenceOnDevice(this IXmxWaveformDataEntity entity)
  {
    int num = entity.ProcessingBlock.Device.GetProcessingBlocks<XmxDynamicProcessingBlock>().Where<XmxDynamicProcessingBlock>(pb => pb.IsActive).ToList<XmxDynamicProcessingBlock>().SortOnDeviceOrder<XmxDynamicProcessingBlock>().IndexOf(entity.ProcessingBlock as XmxDynamicProcessingBlock);
    if (num > byte.MaxValue || num < 0)
      throw new ArgumentOutOfRangeException(nameof (entity), $"Entity can not be referenced on device because on device reference for its processing block index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
    if (entity is IDirectWaveformDataEntity)
      return XmxDeviceReference.BuildReference(0, 1, (byte) num, 0, 0);
    if (num > byte.MaxValue || num < 0)
      throw new ArgumentOutOfRangeException(nameof (entity), $"Entity can not be referenced on device because on device reference for its processing block index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
    return XmxDeviceReference.BuildReference(1, 1, (byte) num, 2, 0);
  }

  /// <summary>
  /// Picks the channel type from the block kind (speed 0, dynamic 1, multi-channel 3) and indexes
  /// the block among active blocks of that kind. It then builds one scalar reference (sub type 1)
  /// per device output of the entity.
  /// </summary>
  private static uint[] GetReferenceOnDevice(
    XmxStaticDomainDataEntity entity)
  {
    int num;
    byte channelType;
    switch (entity.ProcessingBlock)
    {
      case XmxSpeedProcessingBlock speedProcessingBlock:
        num = speedProcessingBlock.Device.GetProcessingBlocks<XmxSpeedProcessingBlock>().Where<XmxSpeedProcessingBlock>(pb => pb.IsActive).SortOnDeviceOrder<XmxSpeedProcessingBlock>().IndexOf<XmxSpeedProcessingBlock>(speedProcessingBlock);
        channelType = 0;
        break;
      case XmxDynamicProcessingBlock dynamicProcessingBlock:
        num = dynamicProcessingBlock.Device.GetProcessingBlocks<XmxDynamicProcessingBlock>().Where<XmxDynamicProcessingBlock>(pb => pb.IsActive).SortOnDeviceOrder<XmxDynamicProcessingBlock>().IndexOf<XmxDynamicProcessingBlock>(dynamicProcessingBlock);
        channelType = 1;
        break;
      case IXmxMultiChannelProcessingBlock multiChannelProcessingBlock:
        num = entity.ProcessingBlock.Device.GetProcessingBlocks<ProcessingBlock>().OfType<IXmxMultiChannelProcessingBlock>().Where<IXmxMultiChannelProcessingBlock>(pb => pb.IsActive).SortOnDeviceOrder<IXmxMultiChannelProcessingBlock>().IndexOf(multiChannelProcessingBlock);
        channelType = 3;
        break;
      default:
        throw new NotSupportedException();
    }
    if (num > byte.MaxValue || num < 0)
      throw new ArgumentOutOfRangeException(nameof (entity), $"Entity can not be referenced on device because on device reference for its processing block index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
    // Local indexes count outputs across all of the block's static-domain entities in device
    // order. For example, entities with 2, 1 and 3 outputs give the third entity sub ids 3, 4 and
    // 5. An entity that is not found yields an empty array, so the result is empty too.
    int[] deviceLocalIndex = XmxDeviceReference.GetDeviceLocalIndex<XmxStaticDomainDataEntity>(entity.ProcessingBlock.GetEntities<XmxStaticDomainDataEntity>().Values.SortOnDeviceOrder<XmxStaticDomainDataEntity>(), entity);
    uint[] deviceOnDevice = new uint[deviceLocalIndex.Length];
    for (int index = 0; index < deviceOnDevice.Length; ++index)
    {
      if (deviceLocalIndex[index] > byte.MaxValue || deviceLocalIndex[index] < 0)
        throw new ArgumentOutOfRangeException(nameof (entity), $"Entity can not be referenced on device because on device reference for its local index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
      deviceOnDevice[index] = XmxDeviceReference.BuildReference(1, channelType, (byte) num, 1, (byte) deviceLocalIndex[index]);
    }
    return deviceOnDevice;
  }

  /// <summary>
  /// SMax and VMax entities are treated as living on multi-channel blocks. The cast of
  /// ProcessingBlock throws InvalidCastException for any other block, and the references use type 3
  /// and sub type 1.
  /// </summary>
  private static uint[] GetReferenceOnDeviceForMultiChannelProcessingBlock<T>(
    T entity)
    where T : class, IXmxStaticDataEntity
  {
    int num = entity.ProcessingBlock.Device.GetProcessingBlocks<XmxProcessingBlock>().OfType<IXmxMultiChannelProcessingBlock>().Where<IXmxMultiChannelProcessingBlock>(pb => pb.IsActive).SortOnDeviceOrder<IXmxMultiChannelProcessingBlock>().IndexOf((IXmxMultiChannelProcessingBlock) entity.ProcessingBlock);
    if (num > byte.MaxValue || num < 0)
      throw new ArgumentOutOfRangeException(nameof (entity), $"Entity can not be referenced on device because on device reference for its processing block index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
    int[] deviceLocalIndex = XmxDeviceReference.GetDeviceLocalIndex<T>(entity.ProcessingBlock.GetEntities<T>().Values.SortOnDeviceOrder<T>(), entity);
    uint[] deviceOnDevice = new uint[deviceLocalIndex.Length];
    for (int index = 0; index < deviceOnDevice.Length; ++index)
    {
      if (deviceLocalIndex[index] > byte.MaxValue || deviceLocalIndex[index] < 0)
        throw new ArgumentOutOfRangeException(nameof (entity), $"Entity can not be referenced on device because on device reference for its local index is out of bounds ({(int) byte.MinValue} -> {(int) byte.MaxValue})");
      deviceOnDevice[index] = XmxDeviceReference.BuildReference(1, 3, (byte) num, 1, (byte) deviceLocalIndex[index]);
    }
    return deviceOnDevice;
  }

  /// <summary>
  /// Reads byte 2, where BuildReference stores the channel id; both use BitConverter's byte order,
  /// so the round trip holds on either endianness.
  /// </summary>
  public static byte ExtractChannelId(this uint reference) => BitConverter.GetBytes(reference)[2];

  /// <summary>
  /// A dynamic block's sensor-OK check reuses the block's channel id with sub type 1 and sub id 20.
  /// It throws whenever the block itself cannot be referenced.
  /// </summary>
  public static uint BuildProcessingBlockSensorOkCheckReference(XmxDynamicProcessingBlock processingBlock) => XmxDeviceReference.BuildReference(1, 1, XmxDeviceReference.ExtractChannelId(XmxDeviceReference.GetReferenceOnDevice(processingBlock)), 1, 20);

  /// <summary>
  /// Same as for dynamic blocks, but with channel type 0 and sub id 19.
  /// </summary>
  public static uint BuildProcessingBlockSensorOkCheckReference(
    XmxSpeedProcessingBlock processingBlock)
  {
    return XmxDeviceReference.BuildReference(1, 0, XmxDeviceReference.ExtractChannelId(XmxDeviceReference.GetReferenceOnDevice(processingBlock)), 1, 19);
  }

  /// <summary>
  /// Only the top section, channel type and sub type are limited to 4 bits; the channel id and sub
  /// id use a full byte. On a little-endian machine index 3 is the most significant byte, so (1, 1,
  /// 2, 1, 5) gives bytes 05 01 02 11, which is 0x11020105.
  /// </summary>
  public static uint BuildReference(
    byte topSectionId,
    byte channelType,
    byte channelId,
    byte subType,
    byte subId)
  {
    if ((topSectionId & 240) > 0)
      throw new ArgumentOutOfRangeException("topSectionId", "Value must be set in the 4 lowest significant bits and can not exceed the 4 bit limit ([0 - 15])");
    if ((channelType & 240) > 0)
      throw new ArgumentOutOfRangeException("channelType", "Value must be set in the 4 lowest significant bits and can not exceed the 4 bit limit ([0 - 15])");
    if ((subType & 240) > 0)
      throw new ArgumentOutOfRangeException("subType", "Value must be set in the 4 lowest significant bits and can not exceed the 4 bit limit ([0 - 15])");
    byte[] bytes = new byte[4]
    {
       0,
       0,
       0,
      (byte) (( topSectionId << 4) +  channelType)
    };
    bytes[2] = channelId;
    bytes[1] = subType;
    bytes[0] = subId;
    return BitConverter.ToUInt32(bytes, 0);
  }

  /// <summary>
  /// Walks the entities in the given order, adding each DeviceOutputCount to a running sum until it
  /// meets one with the same Id. It then returns that many consecutive indexes starting at the sum.
  /// An entity with zero outputs gets an empty array, as does one that is not found.
  /// </summary>
  public static int[] GetDeviceLocalIndex<T>(IEnumerable<T> entities, T entity) where T : IXmxStaticDataEntity
  {
    int index1 = 0;
    foreach (T entity1 in entities)
    {
      if (entity1.Id.Equals(entity.Id))
      {
        int[] deviceLocalIndex = new int[entity1.DeviceOutputCount];
        for (int index2 = 0; index2 < deviceLocalIndex.Length; ++index2)
          deviceLocalIndex[index2] = index1 + index2;
        return deviceLocalIndex;
      }
      index1 += entity1.DeviceOutputCount;
    }
    return Array.Empty<int>();
  }

  /// <summary>
  /// Maps each window type to the string the device expects; unlisted values throw
  /// NotSupportedException.
  /// </summary>
  public static string GetWindowTypeDeviceValue(this XmxWindowType windowType)
  {
    switch (windowType)
    {
      case XmxWindowType.Rectangular:
        return "WINDOW_TYPE_RECTANGULAR";
      case XmxWindowType.Hamming:
        return "WINDOW_TYPE_HUMMING";
      case XmxWindowType.Hanning:
        return "WINDOW_TYPE_HANNING";
      case XmxWindowType.FlatTop:
        return "WINDOW_TYPE_FLAT_TOP";
      case XmxWindowType.Blackman:
        return "WINDOW_TYPE_BLACKMAN";
      case XmxWindowType.BlackmanHarris:
        return "WINDOW_TYPE_BLACKMAN_HARRIS";
      default:
        throw new NotSupportedException();
    }
  }
}
