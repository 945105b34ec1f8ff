using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor
{
    /// <summary>
    /// A single channel block descriptor whose coupling decides which sensor output types it
    /// accepts and whether it has an analog high pass filter.
    /// </summary>
    public class SingleChannelProcessingBlockDescriptor : ProcessingBlockDescriptor
    {
        #region Properties

        public SignalCoupling Coupling { get; }

        /// <summary>
        /// Recomputed on every read from Coupling, so it always matches the coupling fixed in the
        /// constructor.
        /// </summary>
        public IEnumerable<SensorOutputType> CompatibleSensorOutputTypes => SignalCouplingHelper.GetCompatibleSensorOutputTypes(Coupling);

        /// <summary>
        /// Gets a value indicating whether the hardware block has an analog high pass filter, which is the case for any coupling other than AC/DC.
        /// </summary>
        public bool HasHighPassAnalogFilter => Coupling != SignalCoupling.AcDc;

        /// <summary>
        /// The only settable property here; its value is true unless the constructor is told
        /// otherwise.
        /// </summary>
        public bool AllowExistingSignalInput { get; set; }

        #endregion

        #region Constructors

        public SingleChannelProcessingBlockDescriptor(string name, ProcessingBlockFamily family, Uri elementImage, SignalCoupling coupling, 
            ConfigurationNodeType processingNodeType, bool allowExistingSignalInput = true)
            : base(name, family, elementImage, processingNodeType)
        {
            Coupling = coupling;
            AllowExistingSignalInput = allowExistingSignalInput;
        }

        #endregion
    }
}
