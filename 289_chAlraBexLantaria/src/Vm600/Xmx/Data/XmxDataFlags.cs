using System;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    /// <summary>
    /// Hardware data flags.
    /// </summary>
    [Flags]
    public enum XmxDataFlags : uint
    {
        /// <summary>
        /// Flag values combine bitwise, so test them with HasFlag or a mask, not with equality.
        /// </summary>
        None        = 0x00000000,
        // Raw data
        Sat         = 0x00000001, // Satellite mode is 0 if SAT==1	
        Risat       = 0x00000002, // Raw input signal of Combi AC/DC inputs is in saturation	
        Oorl        = 0x00000004, // Raw input signal is out of range negative (Out Of Range Low)	
        Oorh        = 0x00000008, // Raw input signal is out of range positive (Out Of Range high)	
        Msc         = 0x00000010, // a measurement setting has been changed. new data may only be sent after the end of this block.	
        Tedge       = 0x00000020, // First Data after trigger event 	
        // Global output data
        Idna        = 0x00000800, // Input data not available	
        /// <summary>
        /// Declared after Idna though its bit is lower; only the bit values count.
        /// </summary>
        Dsync       = 0x00000400, // Onboard Processing data not available	
        /// <summary>
        /// Dase and Das carry the same description but are separate bits.
        /// </summary>
        Dase        = 0x00080000, // Post signal processing error	
        Das         = 0x00100000, // Post signal processing error	
        Socf        = 0x00010000, // At least one output channel has been dropped	
        Assocf      = 0x00020000, // At least one associated output channel has been dropped
        Midme       = 0x00040000, // Mathematical instructions has reported a domain error	
        Eoas        = 0x00200000, // Error on associated sensor	
        Eodna       = 0x00400000, // Error on Open or not-applicable Inputs	
        /// <summary>
        /// Bit 28, apart from the raw and global output groups.
        /// </summary>
        OutOfScale  = 0x10000000, // Value out of scale	
        WfmFout = 0x00000040,
        ProcessingWarning = 0x00000080,
        InvalidTachoInformation = 0x00000100,
        InvalidCarrierFrequencyInformation = 0x00000200,
    }
}
