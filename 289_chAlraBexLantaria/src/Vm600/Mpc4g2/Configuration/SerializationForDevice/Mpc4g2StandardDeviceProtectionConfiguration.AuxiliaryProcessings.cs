/*
 * Serializes the auxiliary processing blocks of a protection configuration into one
 * AuxiliaryProcessings XML element. It writes every speed block first, whatever its channel, then
 * twelve further block kinds in a fixed sequence, but only those whose channel is an
 * Mpc4g2QuasiStaticChannel. Each written block is removed from the caller's collection. After the
 * call, that collection holds only the blocks this method did not write.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionPendulum;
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
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

/// <summary>
/// A configuration for VM600 Mpc4g2 protection cards.
/// </summary>
public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
{
    /// <summary>
    /// The collection is both input and output, so it must be mutable. Blocks of the listed kinds
    /// on other channel types, and blocks of any other kind, stay in it untouched. The group
    /// sequence below fixes the child order in the XML, and within a group the collection's own
    /// enumeration order is kept.
    /// </summary>
    private static void WriteAuxiliaryProcessings(XmlWriter writer,
        ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
    {
        // The element is opened even when no block matches, so an empty or unmatched collection
        // still yields an empty AuxiliaryProcessings element.
        writer.WriteStartElement("AuxiliaryProcessings");

        // ToArray snapshots the matches before the loop removes items. Enumerating the lazy OfType
        // query while removing from the same collection would fail for collections such as List,
        // which reject changes during enumeration.
        var speed = activeProcessingBlocks.OfType<Mpc4g2StandardSpeedProcessingBlock>().ToArray();
        foreach (var processing in speed)
        {
            WriteForDevice(processing, writer);
            // Removing here keeps each block from being written twice. If a block also matches a
            // later group's filter, for example through inheritance, it is already gone when that
            // group is queried.
            activeProcessingBlocks.Remove(processing);
        }

        // Unlike speed, position blocks are taken only when their channel is a quasi-static
        // channel. A position block on any other channel type passes the filter untouched and
        // remains in the caller's collection.
        var positionChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardPositionProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in positionChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        // Same snapshot, write and remove pattern as above. Only the block type in the OfType
        // filter changes from group to group.
        var quasiStaticCustomChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticCustomProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in quasiStaticCustomChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        // Pressure blocks come after custom blocks and before temperature blocks, so moving a
        // group changes the element order in the output.
        var quasiStaticPressureChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticPressureProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in quasiStaticPressureChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        var quasiStaticTemperatureChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardQuasiStaticTemperatureProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in quasiStaticTemperatureChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        // The shaft-end group is written before the collar group. Two shaft-end blocks followed by
        // one collar block therefore give three children in that order.
        var shaftAxialPositionShaftEndChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in shaftAxialPositionShaftEndChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        var shaftAxialPositionCollarChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardShaftAxialPositionCollarProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in shaftAxialPositionCollarChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        var rotorPositionCollarChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardRotorPositionCollarProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in rotorPositionCollarChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        // The collar-based expansion groups (differential, then rotor) precede housing expansion
        // and the pendulum groups.
        var differentialExpansionCollarChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionCollarProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in differentialExpansionCollarChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        var rotorExpansionCollarChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionCollarProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in rotorExpansionCollarChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        var housingExpansionChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardHousingExpansionProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in housingExpansionChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        var differentialExpansionPendulumChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionPendulumProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in differentialExpansionPendulumChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        // This is the last group before the element is closed. Any WriteForDevice output must be
        // balanced, because the closing call below ends AuxiliaryProcessings as the current open
        // element.
        var rotorExpansionPendulumChannelQuasiStatic = activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionPendulumProcessingBlock>().Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray();
        foreach (var processing in rotorExpansionPendulumChannelQuasiStatic)
        {
            WriteForDevice(processing, writer);
            activeProcessingBlocks.Remove(processing);
        }

        /* Add potential additional processings on channel quasi static above this line */

        writer.WriteEndElement();
    }
}
