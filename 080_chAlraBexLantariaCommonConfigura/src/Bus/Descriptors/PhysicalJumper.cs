/*
 * Adds a pin count, by default one more than the configurations with a jumper present, so three
 * present gives four pins.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public partial class PhysicalJumper : Jumper
{
    public int PinCount { get; }

    public PhysicalJumper(
        Guid id,
        int index,
        IEnumerable<JumperConfiguration> jumperConfigurations,
        int? pinCount = null) : base(id, index, jumperConfigurations)
    {
        PinCount = pinCount ?? jumperConfigurations.Count(jc => jc.IsJumperPresent) + 1;
    }

}
