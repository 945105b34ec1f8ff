/*
 * Serializes processing blocks into a DynamicProcessings XML element for the device configuration,
 * taking them out of the caller's collection as it goes. The caller passes a mutable collection of
 * active blocks. Each pass picks one concrete block type, writes each match through the
 * WriteForDevice overload for that type, and removes it. Whatever is left afterwards has not been
 * written here and stays in the caller's collection. The order of the passes fixes the order of
 * child elements in the output.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;
using System.Linq;
using System.Xml;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
{
    /// <summary>
    /// Consumes activeProcessingBlocks, so it must be a modifiable collection. On return it holds
    /// only blocks that no pass matched, such as position or quasi-static blocks whose channel is
    /// not a Mpc4g2DynamicChannel. An empty collection still produces an empty DynamicProcessings
    /// element.
    /// </summary>
    private static void WriteDynamicProcessings( XmlWriter writer, ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks )
    {
        writer.WriteStartElement( "DynamicProcessings" );
        // ToArray takes a snapshot of the matches before the loop body removes them, because
        // calling Remove while enumerating the live collection makes a List<T> enumerator throw
        // InvalidOperationException. Shaft relative blocks are written whatever their channel
        // type.
        foreach ( Mpc4g2SilShaftRelativeProcessingBlock item in activeProcessingBlocks.OfType<Mpc4g2SilShaftRelativeProcessingBlock>().ToArray() )
        {
            WriteForDevice( item, writer );
            // Removing each written block stops a later pass from writing it a second time if it
            // also matches a later type. It also leaves the caller with only the blocks still
            // unwritten.
            activeProcessingBlocks.Remove( item );
        }

        // Like the shaft relative pass, bearing absolute vibration blocks have no channel filter.
        foreach ( Mpc4g2SilBearingAbsoluteVibrationProcessingBlock item2 in activeProcessingBlocks.OfType<Mpc4g2SilBearingAbsoluteVibrationProcessingBlock>().ToArray() )
        {
            WriteForDevice( item2, writer );
            activeProcessingBlocks.Remove( item2 );
        }

        // From here on, each pass writes a block only when its Channel is a Mpc4g2DynamicChannel.
        // For example, a position block on any other channel type fails the Where test, is neither
        // written nor removed, and is still in activeProcessingBlocks when this method returns.
        foreach ( Mpc4g2SilPositionProcessingBlock item3 in activeProcessingBlocks.OfType<Mpc4g2SilPositionProcessingBlock>().Where( ( Mpc4g2SilPositionProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item3, writer );
            activeProcessingBlocks.Remove( item3 );
        }

        foreach ( Mpc4g2SilQuasiStaticCustomProcessingBlock item4 in activeProcessingBlocks.OfType<Mpc4g2SilQuasiStaticCustomProcessingBlock>().Where( ( Mpc4g2SilQuasiStaticCustomProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item4, writer );
            activeProcessingBlocks.Remove( item4 );
        }

        foreach ( Mpc4g2SilQuasiStaticPressureProcessingBlock item5 in activeProcessingBlocks.OfType<Mpc4g2SilQuasiStaticPressureProcessingBlock>().Where( ( Mpc4g2SilQuasiStaticPressureProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item5, writer );
            activeProcessingBlocks.Remove( item5 );
        }

        foreach ( Mpc4g2SilQuasiStaticTemperatureProcessingBlock item6 in activeProcessingBlocks.OfType<Mpc4g2SilQuasiStaticTemperatureProcessingBlock>().Where( ( Mpc4g2SilQuasiStaticTemperatureProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item6, writer );
            activeProcessingBlocks.Remove( item6 );
        }

        // The passes run in sequence, so all shaft end axial position blocks appear in the output
        // before any collar axial position blocks, whatever their order in the input collection.
        foreach ( Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock item7 in activeProcessingBlocks.OfType<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock>().Where( ( Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item7, writer );
            activeProcessingBlocks.Remove( item7 );
        }

        foreach ( Mpc4g2SilShaftAxialPositionCollarProcessingBlock item8 in activeProcessingBlocks.OfType<Mpc4g2SilShaftAxialPositionCollarProcessingBlock>().Where( ( Mpc4g2SilShaftAxialPositionCollarProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item8, writer );
            activeProcessingBlocks.Remove( item8 );
        }

        foreach ( Mpc4g2SilShaftEccentricityProcessingBlock item9 in activeProcessingBlocks.OfType<Mpc4g2SilShaftEccentricityProcessingBlock>().Where( ( Mpc4g2SilShaftEccentricityProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item9, writer );
            activeProcessingBlocks.Remove( item9 );
        }

        // Within one pass, blocks keep the order in which the collection enumerates them, since
        // OfType and Where preserve source order.
        foreach ( Mpc4g2SilCombustionDynamicsProcessingBlock item10 in activeProcessingBlocks.OfType<Mpc4g2SilCombustionDynamicsProcessingBlock>().Where( ( Mpc4g2SilCombustionDynamicsProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item10, writer );
            activeProcessingBlocks.Remove( item10 );
        }

        foreach ( Mpc4g2SilRotorPositionCollarProcessingBlock item11 in activeProcessingBlocks.OfType<Mpc4g2SilRotorPositionCollarProcessingBlock>().Where( ( Mpc4g2SilRotorPositionCollarProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item11, writer );
            activeProcessingBlocks.Remove( item11 );
        }

        foreach ( Mpc4g2SilDifferentialExpansionCollarProcessingBlock item12 in activeProcessingBlocks.OfType<Mpc4g2SilDifferentialExpansionCollarProcessingBlock>().Where( ( Mpc4g2SilDifferentialExpansionCollarProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item12, writer );
            activeProcessingBlocks.Remove( item12 );
        }

        foreach ( Mpc4g2SilRotorExpansionCollarProcessingBlock item13 in activeProcessingBlocks.OfType<Mpc4g2SilRotorExpansionCollarProcessingBlock>().Where( ( Mpc4g2SilRotorExpansionCollarProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item13, writer );
            activeProcessingBlocks.Remove( item13 );
        }

        foreach ( Mpc4g2SilHousingExpansionProcessingBlock item14 in activeProcessingBlocks.OfType<Mpc4g2SilHousingExpansionProcessingBlock>().Where( ( Mpc4g2SilHousingExpansionProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item14, writer );
            activeProcessingBlocks.Remove( item14 );
        }

        foreach ( Mpc4g2SilDifferentialExpansionPendulumProcessingBlock item15 in activeProcessingBlocks.OfType<Mpc4g2SilDifferentialExpansionPendulumProcessingBlock>().Where( ( Mpc4g2SilDifferentialExpansionPendulumProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item15, writer );
            activeProcessingBlocks.Remove( item15 );
        }

        foreach ( Mpc4g2SilRotorExpansionPendulumProcessingBlock item16 in activeProcessingBlocks.OfType<Mpc4g2SilRotorExpansionPendulumProcessingBlock>().Where( ( Mpc4g2SilRotorExpansionPendulumProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item16, writer );
            activeProcessingBlocks.Remove( item16 );
        }

        foreach ( Mpc4g2SilAirGapProcessingBlock item17 in activeProcessingBlocks.OfType<Mpc4g2SilAirGapProcessingBlock>().Where( ( Mpc4g2SilAirGapProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item17, writer );
            activeProcessingBlocks.Remove( item17 );
        }

        foreach ( Mpc4g2SilMagneticFluxProcessingBlock item18 in activeProcessingBlocks.OfType<Mpc4g2SilMagneticFluxProcessingBlock>().Where( ( Mpc4g2SilMagneticFluxProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item18, writer );
            activeProcessingBlocks.Remove( item18 );
        }

        // The custom dynamic pass runs last, so its elements close the list.
        foreach ( Mpc4g2SilDynamicCustomProcessingBlock item19 in activeProcessingBlocks.OfType<Mpc4g2SilDynamicCustomProcessingBlock>().Where( ( Mpc4g2SilDynamicCustomProcessingBlock p ) => p.Channel is Mpc4g2DynamicChannel ).ToArray() )
        {
            WriteForDevice( item19, writer );
            activeProcessingBlocks.Remove( item19 );
        }

        // Closes the DynamicProcessings element opened at the start, pairing with the single
        // WriteStartElement above.
        writer.WriteEndElement();
    }
}
