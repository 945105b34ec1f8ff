/*
 * Holds two SystemType identifiers built from constant GUIDs. As static readonly fields, they are
 * created once when the class is first used and are shared by every caller.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
namespace ch.AlraBex.Lantaria.Vm600;
public class LantariaVm600SystemTypeIdentifierProvider
{
    public static readonly SystemType SystemIdentifier = new SystemType(Guid.Parse("ECB38818-B05B-4CDB-A06E-E9D023B8B3DF"));
    public static readonly SystemType SlimIdentifier = new SystemType(Guid.Parse("e510f4cd-678b-4d72-a782-33470ad4f131"));
}
