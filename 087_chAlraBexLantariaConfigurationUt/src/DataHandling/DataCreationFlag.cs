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

        FixedReading        = 0x10,

        Imported            = 0x20,

        SynchronousSample   = 0x40,

        RawData             = 0x80,

        Scalar              = 0x100
    }
}
