using System;

namespace ch.AlraBex.Lantaria.Data.Generic;

[Flags]
public enum GenericDataFlags : uint
{
    None = 0x00000000u,
    Good = 0x00000001u,
    Bad = 0x00000002u,
    Uncertain = 0x00000004u,
    ContainsNaNValues = 0x00000008u,
    HdConverted = 0x00000010u,
    OutOfScale = 0x10000000u
}
