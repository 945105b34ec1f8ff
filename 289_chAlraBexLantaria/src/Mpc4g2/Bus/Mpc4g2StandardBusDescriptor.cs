/*
 * Fixes the standard MPC4G2 descriptor to one constant GUID and display name. The constructor
 * repeats the NAME text as a literal, and all jumper and connection behaviour comes from the
 * shared base.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
namespace ch.AlraBex.Lantaria.Mpc4g2.Bus;
public class Mpc4g2StandardBusDescriptor : Mpc4g2BusDescriptor
{
    public const string NAME = "MPC4G2 Standard Descriptor";
    public static readonly Guid ID = Guid.Parse("453A0E1D-3FF1-41AD-9744-08A891431932");

    public Mpc4g2StandardBusDescriptor()
        : base(ID, "MPC4G2 Standard Descriptor")
    {
    }
}
