/*
 * Writes the processing blocks that belong to dynamic channels into one XML wrapper element for
 * the device, removing them from the caller's collection as it goes. A single static method opens
 * the wrapper and then walks a fixed sequence of processing-block types. Each pass selects the
 * matching blocks, writes each one through WriteForDevice and removes it from the collection.
 * Blocks still in the collection afterwards, such as blocks of the filtered types on other channel
 * types, remain for the caller. The order of the passes sets the order of the child content in the
 * output.
 */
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
    /// The collection is changed in place, so it must support Remove. An array passed as
    /// ICollection throws NotSupportedException at the first Remove, after one block has already
    /// been written.
    /// </summary>
    private static void WriteDynamicProcessings(
      System.Xml.XmlWriter writer,
      ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
    {
      // The wrapper's name is looked up by key in the embedded string table. The wrapper is
      // written even when no pass matches anything, so an empty collection still yields an empty
      // element.
      writer.WriteStartElement(EmbeddedStrings.GetString(198263));
      // ToArray takes a snapshot before the loop body removes items. Removing from the collection
      // while lazily enumerating OfType over it would invalidate the enumerator. Shaft-relative
      // blocks are taken whatever their channel type.
      foreach (Mpc4g2StandardShaftRelativeProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardShaftRelativeProcessingBlock>().ToArray<Mpc4g2StandardShaftRelativeProcessingBlock>())
      {
        // The WriteForDevice overload is chosen by the loop variable's static type, so each pass
        // uses the writer for its own block kind.
        WriteForDevice(processingBlock, writer);
        // Removing here lets the first matching pass claim a block, so a block that is also an
        // instance of a type checked later is not written again. If one instance sits in the
        // collection twice, the snapshot holds it twice, so it is written twice and each Remove
        // drops one occurrence.
        activeProcessingBlocks.Remove(processingBlock);
      }
      // Like the shaft-relative pass, this pass has no channel filter, so a bearing absolute
      // vibration block on any channel type is written and removed.
      foreach (Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>().ToArray<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      // From this pass on, a block is taken only if its Channel is an Mpc4g2DynamicChannel, and a
      // null Channel fails that test. For example, given one position block on a dynamic channel
      // and one on another channel type, only the first is written and removed.
      foreach (Mpc4g2StandardPositionProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardPositionProcessingBlock>().Where<Mpc4g2StandardPositionProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardPositionProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      // The quasi-static custom, pressure and temperature passes use the same dynamic-channel
      // filter. Blocks of these types on other channel types stay in the collection.
      foreach (Mpc4g2StandardQuasiStaticCustomProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticCustomProcessingBlock>().Where<Mpc4g2StandardQuasiStaticCustomProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardQuasiStaticCustomProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardQuasiStaticPressureProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticPressureProcessingBlock>().Where<Mpc4g2StandardQuasiStaticPressureProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardQuasiStaticPressureProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardQuasiStaticTemperatureProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>().Where<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      // Shaft-end and collar axial position blocks are separate passes, so every selected
      // shaft-end block is written before any collar block.
      foreach (Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>().Where<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardShaftAxialPositionCollarProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>().Where<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardShaftEccentricityProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardShaftEccentricityProcessingBlock>().Where<Mpc4g2StandardShaftEccentricityProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardShaftEccentricityProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardCombustionDynamicsProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardCombustionDynamicsProcessingBlock>().Where<Mpc4g2StandardCombustionDynamicsProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardCombustionDynamicsProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardRotorPositionCollarProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardRotorPositionCollarProcessingBlock>().Where<Mpc4g2StandardRotorPositionCollarProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardRotorPositionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      // Collar-based expansion passes (differential, then rotor, then housing expansion) run
      // before the pendulum-based passes that follow.
      foreach (Mpc4g2StandardDifferentialExpansionCollarProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>().Where<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardRotorExpansionCollarProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionCollarProcessingBlock>().Where<Mpc4g2StandardRotorExpansionCollarProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardRotorExpansionCollarProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardHousingExpansionProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardHousingExpansionProcessingBlock>().Where<Mpc4g2StandardHousingExpansionProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardHousingExpansionProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>().Where<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardRotorExpansionPendulumProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>().Where<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardAirGapProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardAirGapProcessingBlock>().Where<Mpc4g2StandardAirGapProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardAirGapProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      foreach (Mpc4g2StandardMagneticFluxProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardMagneticFluxProcessingBlock>().Where<Mpc4g2StandardMagneticFluxProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardMagneticFluxProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      // This pass runs last, so it sees only blocks that no earlier pass has claimed and removed.
      foreach (Mpc4g2StandardDynamicCustomProcessingBlock processingBlock in activeProcessingBlocks.OfType<Mpc4g2StandardDynamicCustomProcessingBlock>().Where<Mpc4g2StandardDynamicCustomProcessingBlock>(p => p.Channel is Mpc4g2DynamicChannel).ToArray<Mpc4g2StandardDynamicCustomProcessingBlock>())
      {
        WriteForDevice(processingBlock, writer);
        activeProcessingBlocks.Remove(processingBlock);
      }
      // If WriteForDevice or Remove throws, this line is not reached and the wrapper stays open in
      // the writer.
      writer.WriteEndElement();
    }
  }
}
