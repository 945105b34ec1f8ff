/*
 * Fixes the MPC4G2 descriptor for SIL use to one constant GUID and display name. The constructor
 * repeats the NAME text as a literal, and all jumper and connection behaviour is inherited.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
namespace ch.AlraBex.Lantaria.Mpc4g2.Bus;
public class Mpc4g2SilBusDescriptor : Mpc4g2BusDescriptor
{
    public const string NAME = "MPC4G2 SIL Descriptor";
    public static readonly Guid ID = Guid.Parse("567F47C0-BED6-40D6-94ED-892205BB1E7F");

    public Mpc4g2SilBusDescriptor()
        : base(ID, "MPC4G2 SIL Descriptor")
    {
    }
}
