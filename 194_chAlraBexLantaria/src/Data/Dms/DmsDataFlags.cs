using System;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;

namespace ch.AlraBex.Lantaria.Data.Dms
{
    /// <summary>
    /// This enumeration represents the dataflags. Represent a combination of flag defined in the DMS specification (docs/xloader).
    /// /// </summary>
    [Flags]
    public enum DmsDataFlags : uint
    {
        // $Enum$ -- Enum used by Data/Export
        /// <summary>
        /// No flag.
        /// </summary>
        None = 0x00000000,
        /// <summary>
        /// The channel is saturated on processing block AC path.
        /// </summary>
        SaturationAc = 0x00000001,
        /// <summary>
        /// The channel is saturated on processing block DC path.
        /// </summary>
        SaturationDc = 0x00000002,
        /// <summary>
        /// The channel signal stabilization is on going.
        /// </summary>
        Stabilization = 0x00000004,
        /// <summary>
        /// The sensor signal is not good.
        /// </summary>
        SensorNotOk = 0x00000008,
        /// <summary>
        /// The sensor signal is not good.
        /// </summary>
        SensorNotOkAux = 0x00000010,
        /// <summary>
        /// The channel output value is not valid for Condition Maintenance.
        /// </summary>
        CmvNotValid = 0x00000020,
        /// <summary>
        /// The channel processing block pipe is out of synch with the networkClock
        /// </summary>
        OutOfSynch = 0x00000040,
        /// <summary>
        /// The channel processing block is active but is currently stopped.
        /// </summary>
        Reserved = 0x00000080,
        /// <summary>
        /// The tachocounter is running over speed.
        /// </summary>
        OverSpeed = 0x00000100,
        /// <summary>
        /// The tachocounter is running under speed.
        /// </summary>
        UnderSpeed = 0x00000200,
        /// <summary>
        /// The resampling frequency is out of spec.
        /// </summary>
        ResamplingFreqOutOfSpec = 0x00000400,
        /// <summary>
        /// The tachocounter output is not valid.
        /// </summary>
        AdaptiveNotValid = 0x00000800,
        /// <summary>
        /// The tachocounter is running over accelaration.
        /// </summary>
        OverAccelaration = 0x00001000,
        /// <summary>
        /// The tachocounter is running over deccelaration.
        /// </summary>
        OverDeccelaration = 0x00002000,
        /// <summary>
        /// The tachocounter is not received.
        /// </summary>
        TachoNotReceived = 0x00004000,
        ///<summary>
        ///This flags enables the usage of the low pass filter in the analog path.
        ///In this case the analog HP filter is applied on the signal after it has passed the low pass filter. 
        ///As a consequence the phase compensation is available in the analog path when this flag is enabled,
        ///similarly to the digital path.
        ///</summary>
        AnalogHpFilterPhaseCompensated = 0x00008000,
        ///<summary>
        /// The identified tacho speed is valid
        /// </summary>
        TachoValid = 0x00010000,
        ///<summary>
        /// The sensor is bypassed
        /// </summary>
        SensorBypass = 0x00020000,
        ///<summary>
        /// The output is out of scale
        /// </summary>
        OutOfScale = 0x10000000
        // $GlobalMap: INPUT_BYPASS, bypass channel's input, 1(primary only)
    }
}
