namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Combines DmsXtranDualShaftRelativeDataEntity and DmsXtranDualShaftRelativeSecondaryProcessingBlock
    /// </summary>
    public interface IDmsXtranDualShaftRelativeCompatibleProcessingBlock
    {
        /// <summary>
        /// Waveform data entity that feeds the dual shaft relative calculation.
        /// </summary>
        DmsXtranWaveformDataEntity Waveform { get; }

        /// <summary>
        /// Sampling settings of this block; they are compared against the other block when the two
        /// are combined.
        /// </summary>
        DmsSamplingSettings SamplingSettings { get; }

        /// <summary>
        /// Tacho channel that supplies the speed and phase reference for the block.
        /// </summary>
        IDmsRealTimeNetworkTachoChannel TachoInputChannel { get; }

        /// <summary>
        /// Physical quantity measured by this block.
        /// </summary>
        PhysicalQuantity PhysicalQuantity { get; }

        /// <summary>
        /// Checks if the filters applied to both DmsXtranDualShaftRelativeSecondaryProcessingBlock and DmsXtranDualShaftRelativeDataEntity are equal;
        /// </summary>
        /// <param name="other">DmsXtranDualShaftRelativeSecondaryProcessingBlock or DmsXtranDualShaftRelativeDataEntity</param>
        /// <returns>True if the filters are equal</returns>
        bool IsFilterEquals(IDmsXtranDualShaftRelativeCompatibleProcessingBlock other);

    }
}
