/*
 * Numbers the inputs of an Xmx device in a single uint range.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Identifies an input of a VM600 Xmx device.
    /// </summary>
    public enum XmxInputId : uint
    {
        /// <summary>
        /// Dynamic inputs 1 to 16 take values 0 to 15, so DynInputN equals N minus 1.
        /// </summary>
        DynInput1 = 0,
        DynInput2 = 1,
        DynInput3 = 2,
        DynInput4 = 3,
        DynInput5 = 4,
        DynInput6 = 5,
        DynInput7 = 6,
        DynInput8 = 7,
        DynInput9 = 8,
        DynInput10 = 9,
        DynInput11 = 10,
        DynInput12 = 11,
        DynInput13 = 12,
        DynInput14 = 13,
        DynInput15 = 14,
        DynInput16 = 15,
        /// <summary>
        /// Auxiliary inputs follow on at 16 to 19; AuxInput1 is 16.
        /// </summary>
        AuxInput1 = 16,
        AuxInput2 = 17,
        AuxInput3 = 18,
        AuxInput4 = 19,
    }
}
