using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionPendulum;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.HousingExpansion;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
  public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
  {
    /// <summary>
    /// Writes one wrapping element holding every dynamic processing block, grouped by measurement
    /// kind in a fixed order: all shaft relative blocks first, then bearing absolute vibration,
    /// then the remaining kinds. Within one kind, blocks keep the order the collection yields them.
    /// The collection is changed in place: every block written is removed from it, so it must be a
    /// mutable collection and not read-only. If no block matches, the wrapping element is still
    /// written, empty.
    /// </summary>
    private static void WriteDynamicProcessings(
      System.Xml.XmlWriter writer,
      ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
    {
      // The start element opened here is closed by the WriteEndElement at the end, so every block
      // is nested inside it; any new kind must be written between the two.
      writer.WriteStartElement(EmbeddedStrings.GetString(198263));
      // The ToArray snapshot is required because the loop body removes items from
      // activeProcessingBlocks; enumerating the live OfType query while removing would throw when
      // the collection is modified. Every loop below relies on the same snapshot.
      foreach (Mpc4g2StandardShaftRelativeProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardShaftRelativeProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardShaftRelativeProcessingBlock>()).ToArray<Mpc4g2StandardShaftRelativeProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        // Removing the written block leaves only unwritten blocks in the caller's collection, so
        // whatever the caller writes after this method sees what is still pending and a block is
        // not written twice.
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      // Bearing absolute vibration blocks, like shaft relative ones, are taken whatever their
      // channel type; no channel filter applies to these first two kinds.
      foreach (Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>()).ToArray<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      // From here on a block is written only when its channel is an Mpc4g2DynamicChannel. Blocks
      // of these kinds on other channels stay in activeProcessingBlocks for the caller to handle.
      // For example, a position block on a dynamic channel is written and removed here, while one
      // on any other channel type is left untouched.
      foreach (Mpc4g2StandardPositionProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardPositionProcessingBlock>) ((IEnumerable<Mpc4g2StandardPositionProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardPositionProcessingBlock>()).Where<Mpc4g2StandardPositionProcessingBlock>((Func<Mpc4g2StandardPositionProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardPositionProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      // Quasi-static custom, pressure and temperature blocks are written in this section only when
      // they sit on a dynamic channel; others of these kinds stay pending.
      foreach (Mpc4g2StandardQuasiStaticCustomProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardQuasiStaticCustomProcessingBlock>) ((IEnumerable<Mpc4g2StandardQuasiStaticCustomProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticCustomProcessingBlock>()).Where<Mpc4g2StandardQuasiStaticCustomProcessingBlock>((Func<Mpc4g2StandardQuasiStaticCustomProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardQuasiStaticCustomProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardQuasiStaticPressureProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardQuasiStaticPressureProcessingBlock>) ((IEnumerable<Mpc4g2StandardQuasiStaticPressureProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticPressureProcessingBlock>()).Where<Mpc4g2StandardQuasiStaticPressureProcessingBlock>((Func<Mpc4g2StandardQuasiStaticPressureProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardQuasiStaticPressureProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardQuasiStaticTemperatureProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>) ((IEnumerable<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>()).Where<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>((Func<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      // The order of these loops sets the element order in the output. Moving a loop changes the
      // sequence of blocks written to the device.
      foreach (Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>) ((IEnumerable<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>()).Where<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>((Func<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardShaftAxialPositionCollarProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>) ((IEnumerable<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>()).Where<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>((Func<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardShaftEccentricityProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardShaftEccentricityProcessingBlock>) ((IEnumerable<Mpc4g2StandardShaftEccentricityProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardShaftEccentricityProcessingBlock>()).Where<Mpc4g2StandardShaftEccentricityProcessingBlock>((Func<Mpc4g2StandardShaftEccentricityProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardShaftEccentricityProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      // Combustion dynamics blocks carry the same dynamic channel filter as the kinds around them.
      foreach (Mpc4g2StandardCombustionDynamicsProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardCombustionDynamicsProcessingBlock>) ((IEnumerable<Mpc4g2StandardCombustionDynamicsProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardCombustionDynamicsProcessingBlock>()).Where<Mpc4g2StandardCombustionDynamicsProcessingBlock>((Func<Mpc4g2StandardCombustionDynamicsProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardCombustionDynamicsProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardRotorPositionCollarProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardRotorPositionCollarProcessingBlock>) ((IEnumerable<Mpc4g2StandardRotorPositionCollarProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardRotorPositionCollarProcessingBlock>()).Where<Mpc4g2StandardRotorPositionCollarProcessingBlock>((Func<Mpc4g2StandardRotorPositionCollarProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardRotorPositionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardDifferentialExpansionCollarProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>) ((IEnumerable<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>()).Where<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>((Func<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardRotorExpansionCollarProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardRotorExpansionCollarProcessingBlock>) ((IEnumerable<Mpc4g2StandardRotorExpansionCollarProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionCollarProcessingBlock>()).Where<Mpc4g2StandardRotorExpansionCollarProcessingBlock>((Func<Mpc4g2StandardRotorExpansionCollarProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardRotorExpansionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardHousingExpansionProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardHousingExpansionProcessingBlock>) ((IEnumerable<Mpc4g2StandardHousingExpansionProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardHousingExpansionProcessingBlock>()).Where<Mpc4g2StandardHousingExpansionProcessingBlock>((Func<Mpc4g2StandardHousingExpansionProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardHousingExpansionProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>) ((IEnumerable<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>()).Where<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>((Func<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardRotorExpansionPendulumProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>) ((IEnumerable<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>()).Where<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>((Func<Mpc4g2StandardRotorExpansionPendulumProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardAirGapProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardAirGapProcessingBlock>) ((IEnumerable<Mpc4g2StandardAirGapProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardAirGapProcessingBlock>()).Where<Mpc4g2StandardAirGapProcessingBlock>((Func<Mpc4g2StandardAirGapProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardAirGapProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      foreach (Mpc4g2StandardMagneticFluxProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardMagneticFluxProcessingBlock>) ((IEnumerable<Mpc4g2StandardMagneticFluxProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardMagneticFluxProcessingBlock>()).Where<Mpc4g2StandardMagneticFluxProcessingBlock>((Func<Mpc4g2StandardMagneticFluxProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardMagneticFluxProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      // Dynamic custom blocks come last of all kinds. A block whose type derives from one listed
      // earlier is already taken and removed by the earlier OfType loop, so it is not written
      // again here.
      foreach (Mpc4g2StandardDynamicCustomProcessingBlock processingBlock in ((IEnumerable<Mpc4g2StandardDynamicCustomProcessingBlock>) ((IEnumerable<Mpc4g2StandardDynamicCustomProcessingBlock>) activeProcessingBlocks.OfType<Mpc4g2StandardDynamicCustomProcessingBlock>()).Where<Mpc4g2StandardDynamicCustomProcessingBlock>((Func<Mpc4g2StandardDynamicCustomProcessingBlock, bool>) (p => p.Channel is Mpc4g2DynamicChannel))).ToArray<Mpc4g2StandardDynamicCustomProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove((Mpc4g2ProcessingBlock) processingBlock);
      }
      // Closes the element opened at the start, after all kinds have been written.
      writer.WriteEndElement();
    }
  }
}
