using JetBrains.Annotations;
using System;

#nullable enable

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Depicts the content of the container regarding content
    /// </summary>
    [PublicAPI][Flags]
    public enum DataCreationFlag
    {
        /// <summary>
        /// The container contains standard rate data
        /// </summary>
        StandardRateData    = 0x1,

        /// <summary>
        /// The container contains pre-buffered data
        /// </summary>
        PreBufferedData     = 0x2,

        TextOnly            = 0x4,

        HasCustomStateData  = 0x8,

        Simulated           = 0x10,

        PreLogged           = 0x20,

        FilteredDataHandled = 0x40,

        Flat                = 0x80,

        ConfiguredData      = 0x100,

        RawData             = 0x200,

        DerivedData         = 0x400,

        Static              = 0x800,

        BufferIfNotUsed     = 0x1000,

        Request             = 0x2000,

        Preview             = 0x4000,

        Log                 = 0x8000,

        FixedReading        = 0x10000,

        Imported            = 0x20000,

        SynchronousSample   = 0x40000,

        Scalar              = 0x80000,

        CorrectedNonOverloadedData = 0x100000
    }
}
