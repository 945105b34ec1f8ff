/*
 * Flags that select size-based or duration-based rolling, or both, or disable rolling.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    [Flags]
    public enum RollFileMode
    {
        None = 0x0,
        Size = 0x1,
        Duration = 0x2,
        RollDisabled = 0x4
    }
}
