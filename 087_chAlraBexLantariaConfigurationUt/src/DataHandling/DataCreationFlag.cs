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

        PreLogged           = 0x10,

        FilteredDataHandled = 0x20,

        Flat                = 0x40,

        ConfiguredData      = 0x80,

        RawData             = 0x100,

        DerivedData         = 0x200,

        Static              = 0x400,

        BufferIfNotUsed     = 0x800,

        Request             = 0x1000,

        Preview             = 0x2000,

        Log                 = 0x4000
    }
}
