/*
 * Converts the processing blocks of a protection configuration into XML elements for the device,
 * with one WriteForDevice overload per block type. Most block types go through WriteProcessing,
 * which writes the element name, inputRef and procId, then the block's static data entities. The
 * dynamic custom and shaft relative blocks also write spectral and sampling attributes and a speed
 * reference, then their entities grouped by domain. Delta blocks point at two other blocks'
 * amplitude outputs, and the two pendulum blocks share one writer for their body. Every element's
 * attributes are written before any child element, because XmlWriter rejects an attribute once
 * element content has started.
 */
#region Using Directives

using System;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticPressure;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticTemperature;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionPendulum;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.HousingExpansion;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Position;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticCustom;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticPressure;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticTemperature;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftEccentricity;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative;

#endregion

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
  public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
  {
    private static void WriteForDevice(Mpc4g2StandardDynamicCustomProcessingBlock processingBlock, XmlWriter writer)
    {
      // All attributes of this element are written before its first child element, so new
      // attributes have to go above the speed measurement and the data entity loops.
      writer.WriteStartElement("dynamicCustom");
      writer.WriteAttributeString("inputRef", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
      writer.WriteAttributeString("procId",
                                  Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
      writer.WriteAttributeString("windowingType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));
      writer.WriteAttributeString("lineCount", processingBlock.Protection.LineCount);

      // Order-tracking attributes are written only in OrderTracked mode, and the frequency span
      // section below only in FixedFrequency mode; any other sampling mode writes neither.
      if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
      {
        WriteOrderTrackingAttributes(processingBlock.Protection, writer);
      }

      // When there is no speed reference, neither the speedSourceProcessingRef attribute nor the
      // external speed measurement is written.
      var speedReference = processingBlock.Protection.SpeedReference;
      if (speedReference != null)
      {
        writer.WriteAttributeString("speedSourceProcessingRef",
                                  Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));

        // This call passes true for the external flag because the speed comes from another
        // processing block; speed-domain entities of the block itself are passed false in the
        // dispatcher at the end.
        WriteSpeedMeasurement(speedReference, true, writer);
      }

      // OfType is deferred, so the three loops below each enumerate the result of one
      // GetDataEntities call and keep the source order within each domain. An entity whose
      // DomainParameters is null matches none of the three filters and is not written. An entity
      // whose domain is neither DC, time nor frequency is also skipped here.
      var dataEntities = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();

      // The loops fix the output order as DC entities first, then time-domain, then
      // frequency-domain, whatever order GetDataEntities returns them in.
      foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DcDomain))
      {
        WriteForDevice(dataEntity, writer);
      }

      foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
      {
        WriteForDevice(dataEntity, writer);
      }

      foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
      {
        WriteForDevice(dataEntity, writer);
      }

      if (processingBlock.Protection.Sampling.Mode == SamplingMode.FixedFrequency)
      {
        // In fixed-frequency mode the frequency span parameters go through their own
        // WriteForDevice overload here, while the shaft relative block writes them as a band-pass
        // filter.
        WriteForDevice(processingBlock.Protection.FrequencySpanParameters, writer);
      }

      writer.WriteEndElement();
    }

    private static void WriteForDevice(Mpc4g2StandardPositionProcessingBlock processingBlock, XmlWriter writer)
    {
      // Position and the other simple block types below differ only in the element name they pass
      // to WriteProcessing.
      WriteProcessing("position", processingBlock, writer);
    }

    /// <summary>
    /// Writes a generic block element with inputRef and procId, then each static data entity as a
    /// child element. Entities of other types returned by GetDataEntities are left out.
    /// </summary>
    private static void WriteProcessing(string processingName, Mpc4g2ProcessingBlock processingBlock, XmlWriter writer)
    {
      writer.WriteStartElement(processingName);

      writer.WriteAttributeString("inputRef",
        Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));

      writer.WriteAttributeString("procId",
        Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

      // Sorting by MeasurementOutputNumber makes the child order independent of the collection
      // order: entities with output numbers 3, 1 and 2 are written as 1, 2, 3.
      var dataEntities =
        processingBlock.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>().OrderBy(e => e.MeasurementOutputNumber);

      foreach (var dataEntity in dataEntities)
      {
        WriteForDevice(dataEntity, writer);
      }

      writer.WriteEndElement();
    }

    private static void WriteForDevice(Mpc4g2StandardQuasiStaticCustomProcessingBlock processingBlock, XmlWriter writer)
    {
      WriteProcessing("quasiStaticCustom", processingBlock, writer);
    }

    private static void
      WriteForDevice(Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock processingBlock, XmlWriter writer)
    {
      writer.WriteStartElement("deltaQuasiStaticPressure");

      // A delta block has no inputRef of its own. Its inputs are the amplitude components of the X
      // and Y blocks, written below as input1 and input2.
      writer.WriteAttributeString("procId",
        Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

      WriteDeltaMeasurement(processingBlock.Protection.PressureDifferenceDataEntity,
        processingBlock.Protection.XProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
        processingBlock.Protection.YProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
        writer);

      writer.WriteEndElement();
    }

    private static void WriteForDevice(Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock processingBlock,
                                       XmlWriter writer)
    {
      writer.WriteStartElement("deltaQuasiStaticTemperature");

      writer.WriteAttributeString("procId",
        Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

      WriteDeltaMeasurement(processingBlock.Protection.TemperatureDifferenceDataEntity,
        processingBlock.Protection.XProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
        processingBlock.Protection.YProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
        writer);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one measurementDelta child whose output is the difference entity's amplitude, with
    /// the two source components as input1 and input2.
    /// </summary>
    private static void WriteDeltaMeasurement(IMpc4g2StaticDataEntity dataEntity,
                                              Mpc4g2ScalarComponent input1,
                                              Mpc4g2ScalarComponent input2,
                                              XmlWriter writer)
    {
      // When the difference entity is inactive nothing is written here, so the caller's element
      // ends up with only its procId attribute.
      if (dataEntity.IsActive == false)
      {
        return;
      }

      writer.WriteStartElement("measurementDelta");

      writer.WriteAttributeString("outputRef", dataEntity.MeasurementOutputNumber);

      WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer);

      // The order of the arguments decides which source is input1 and which is input2, so swapping
      // X and Y in a caller swaps them in the output.
      WriteOutputIdentifier("input1", input1, writer);
      WriteOutputIdentifier("input2", input2, writer);

      writer.WriteEndElement();
    }

    private static void WriteForDevice(Mpc4g2StandardQuasiStaticPressureProcessingBlock processingBlock,
                                       XmlWriter writer)
    {
      WriteProcessing("quasiStaticPressure", processingBlock, writer);
    }

    private static void WriteForDevice(Mpc4g2StandardQuasiStaticTemperatureProcessingBlock processingBlock,
                                       XmlWriter writer)
    {
      WriteProcessing("quasiStaticTemperature", processingBlock, writer);
    }

    private static void
      WriteForDevice(Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock processingBlock, XmlWriter writer)
    {
      WriteProcessing("shaftAxialPositionShaftEnd", processingBlock, writer);
    }

    private static void WriteForDevice(Mpc4g2StandardShaftAxialPositionCollarProcessingBlock processingBlock,
                                       XmlWriter writer)
    {
      WriteProcessing("shaftAxialPositionCollar", processingBlock, writer);
    }

    private static void WriteForDevice(Mpc4g2StandardRotorPositionCollarProcessingBlock processingBlock,
                                       XmlWriter writer)
    {
      WriteProcessing("rotorPositionCollar", processingBlock, writer);
    }

    private static void WriteForDevice(Mpc4g2StandardDifferentialExpansionCollarProcessingBlock processingBlock,
                                       XmlWriter writer)
    {
      WriteProcessing("differentialExpansionCollar", processingBlock, writer);
    }

    private static void
      WriteForDevice(Mpc4g2StandardRotorExpansionCollarProcessingBlock processingBlock, XmlWriter writer)
    {
      WriteProcessing("rotorExpansionCollar", processingBlock, writer);
    }

    private static void WriteForDevice(Mpc4g2StandardHousingExpansionProcessingBlock processingBlock, XmlWriter writer)
    {
      WriteProcessing("housingExpansion", processingBlock, writer);
    }

    private static void WriteForDevice(Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock processingBlock,
                                       XmlWriter writer)
    {
      writer.WriteStartElement("differentialExpansionPendulum");
      // The cast makes the compiler pick the shared base-class overload. Without it, overload
      // resolution would choose this same method again and recurse without end.
      WriteForDevice((Mpc4g2ExpansionPendulumProcessingBlockBase)processingBlock, writer);
      writer.WriteEndElement();
    }

    private static void
      WriteForDevice(Mpc4g2StandardRotorExpansionPendulumProcessingBlock processingBlock, XmlWriter writer)
    {
      writer.WriteStartElement("rotorExpansionPendulum");
      WriteForDevice((Mpc4g2ExpansionPendulumProcessingBlockBase)processingBlock, writer);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes no element of its own. It adds attributes to the element the caller has just opened,
    /// then one measurementDc child, so it has to be called right after WriteStartElement.
    /// </summary>
    private static void WriteForDevice(Mpc4g2ExpansionPendulumProcessingBlockBase processingBlock,
                                       XmlWriter writer)
    {
      writer.WriteAttributeString("inputRef", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
      writer.WriteAttributeString("procId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

      // Both the protection section cast here and the DcDomainParameters cast below throw
      // InvalidCastException when the object is of another type.
      var protection = (Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase)processingBlock.Protection;
      var dataEntity = protection.DataEntity;
      writer.WriteStartElement("measurementDc");

      writer.WriteAttributeString("name", dataEntity.Name);
      writer.WriteAttributeString("outputRef", dataEntity.MeasurementOutputNumber);

      var domainParameters = (DcDomainParameters)dataEntity.DomainParameters;
      writer.WriteAttributeString("offset",
        Mpc4g2StandardDeviceConfigurationBase.CalculateOffset(domainParameters));
      writer.WriteAttributeString("invert", domainParameters.IsInverted);

      // Length1 is written as length0Ref and Length2 as length1Ref, so the device's attribute
      // numbering starts one lower than the property names.
      writer.WriteAttributeString("length0Ref", protection.Length1.ConvertToReference().Value);
      writer.WriteAttributeString("length1Ref", protection.Length2.ConvertToReference().Value);

      WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer);

      writer.WriteEndElement();
    }

    private static void WriteForDevice(Mpc4g2StandardShaftRelativeProcessingBlock processingBlock, XmlWriter writer)
    {
      writer.WriteStartElement("shaftRelative");

      writer.WriteAttributeString("inputRef",
        Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));

      // The shaft relative element writes windowingType and lineCount before procId, which is a
      // different attribute order from the dynamic custom block.
      writer.WriteAttributeString("windowingType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));
      writer.WriteAttributeString("lineCount", processingBlock.Protection.LineCount);
      writer.WriteAttributeString("procId",
        Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

      if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
      {
        WriteOrderTrackingAttributes(processingBlock.Protection, writer);
      }

      var speedReference = processingBlock.Protection.SpeedReference;
      if (speedReference != null)
      {
        writer.WriteAttributeString("speedSourceProcessingRef",
                                  Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));

        WriteSpeedMeasurement(speedReference, true, writer);
      }

      var dataEntities = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();

      foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DcDomain))
      {
        WriteForDevice(dataEntity, writer);
      }

      foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
      {
        WriteForDevice(dataEntity, writer);
      }

      foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
      {
        WriteForDevice(dataEntity, writer);
      }

      if (processingBlock.Protection.Sampling.Mode == SamplingMode.FixedFrequency)
      {
        // In fixed-frequency mode the span is written as a band-pass filter with includeNotch set
        // to false.
        WriteBandPassFilterForDevice(processingBlock.Protection.FrequencySpanParameters, includeNotch: false, writer);
      }

      writer.WriteEndElement();
    }

    private static void WriteForDevice(Mpc4g2StandardShaftEccentricityProcessingBlock processingBlock, XmlWriter writer)
    {
      writer.WriteStartElement("shaftEccentricity");

      writer.WriteAttributeString("inputRef", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));

      // The speed reference is read once and used twice: first for the attribute, which must come
      // before any child, and again after the filter for the speed measurement.
      var speedReference = processingBlock.Protection.SpeedReference;
      if (speedReference != null)
      {
        writer.WriteAttributeString("speedSourceProcessingRef",
                                  Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
      }
      
      writer.WriteAttributeString("procId",
        Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

      // The low-pass filter is written for every eccentricity block, whatever its sampling mode.
      WriteDigitalLowPassFilterForDevice(processingBlock.Protection.FrequencySpanParameters, writer);

      if (speedReference != null)
      {
        WriteSpeedMeasurement(speedReference, isExternal: true, writer);
      }

      // Only eccentricity-domain entities are written for this block. Static-domain entities of
      // the same block are not written here.
      var dataEntities = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2EccentricityDomainDataEntity>();

      foreach (var dataEntity in dataEntities)
      {
        WriteForDevice(dataEntity, writer);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Chooses the element writer from the entity's own DataEntityDomain, which is a different
    /// property from the DomainParameters domain that the grouping loops filter on.
    /// </summary>
    private static void WriteForDevice(Mpc4g2StaticDomainDataEntity dataEntity, XmlWriter writer)
    {
      switch(dataEntity.DataEntityDomain)
      {
        case DataEntityDomain.TimeDomain:
          WriteTimeDomainEntityForDevice(dataEntity, writer);
          break;

        case DataEntityDomain.FrequencyDomain:
          WriteFrequencyDomainEntityForDevice(dataEntity, writer);
          break;

        case DataEntityDomain.DcDomain:
          WriteDcDomainEntityForDevice(dataEntity, writer);
          break;

        case DataEntityDomain.Speed:
          // A speed-domain entity belongs to the block itself, so it is written as a speed
          // measurement with isExternal false.
          WriteSpeedMeasurement(dataEntity, isExternal: false, writer);
          break;

        // Any domain not listed above makes the whole serialization fail with
        // ArgumentOutOfRangeException, so no element is silently skipped.
        default: throw new ArgumentOutOfRangeException("dataEntity", "Data entity is of unknown domain");
      }
    }
  }
}
