using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

/// <summary>
/// Same as Jumper with no pin count; only the type separates it from a PhysicalJumper.
/// </summary>
public partial class VirtualJumper(
    Guid id,
    int index,
    IEnumerable<JumperConfiguration> jumperConfigurations
) : Jumper(id, index, jumperConfigurations)
{
    
}
